using FENREVIA.Framework.Backend;
using FENREVIA.Framework.Testing;
using Microsoft.EntityFrameworkCore;

namespace FENREVIA.Tests;

/// <summary>
/// A user's database class, joined to the test server the way the library expects.
/// </summary>
public class TestDatabase : BaseDatabase
{
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        TestDatabaseContainer.OnConfiguring(optionsBuilder);
    }
}
