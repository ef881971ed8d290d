/*
 * Seeds a test database with the user models created when the builder is constructed.
 */
using FENREVIA.Framework.Backend;
using FENREVIA.Testing.Data;
using System.Threading.Tasks;

namespace FENREVIA.Framework.Testing.Data;

public class BaseTestDataBuilder<D> : IDataBuilder<D>
    where D : BaseDatabase, new()
{
    protected D Db => _db;

    public UserData Users { get; } = new UserData();

    /// <summary>
    /// ResetDatabase creates builders by reflection with the database as the only argument, so
    /// derived classes need a matching constructor.
    /// </summary>
    public BaseTestDataBuilder(D db)
    {
        _db = db;
    }

    private readonly D _db;

    public virtual async Task SeedDefaultDataAsync()
    {
        await Users.SeedAsync(Db);

        await Db.SaveChangesAsync();
    }
}
