/*
 * Base fixture for request handler tests: before each test it ensures the database container is
 * running, rebuilds and reseeds the database, and prepares anonymous and authenticated contexts
 * that share one fresh context instance.
 */
using FENREVIA.Framework.Backend;
using FENREVIA.Framework.Backend.RequestHandlers;
using FENREVIA.Framework.Testing.Data;
using System.Threading.Tasks;

namespace FENREVIA.Framework.Testing;

public abstract class RequestHandlerTestBase<D, B>
    where D : BaseDatabase, new()
    where B : BaseTestDataBuilder<D>
{
    protected RequestHandlerContext AnonymousContext { get; private set; } = null!;

    protected RequestHandlerContext AuthenticatedContext { get; private set; } = null!;

    protected D Db { get; private set; } = default!;

    protected B Data { get; private set; } = default!;

    [NUnit.Framework.SetUp]
    public async Task SetUpAsync()
    {
        await TestDatabaseContainer.InitDocker("testdb", "testuser", "testpassword");
        // Data is the builder that seeded the database, so its users and session are its rows.
        Data = await TestDatabaseContainer.ResetDatabase<D, B>();

        // This context is separate from the one used for seeding, so the seeded models are not
        // tracked by Db.
        Db = new D();

        AnonymousContext = new()
        {
            Database = Db,
            UserSession = null,
        };

        AuthenticatedContext = new()
        {
            Database = Db,
            UserSession = Data.Users.Session,
            UserSessionId = Data.Users.Session.Id
        };
    }

    [NUnit.Framework.TearDown]
    public void TearDown()
    {
        // Only Db is disposed here; the container stays up for later tests.
        Db.Dispose();
    }
}
