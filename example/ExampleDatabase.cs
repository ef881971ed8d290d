using FENREVIA.Framework.Backend;
using FENREVIA.Framework.Testing;
using Microsoft.EntityFrameworkCore;

namespace FENREVIA.Example;

/// <summary>
/// The application's database, joined to the test database once it has been started.
/// </summary>
public class ExampleDatabase : BaseDatabase
{
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        TestDatabaseContainer.OnConfiguring(optionsBuilder);
    }
}
