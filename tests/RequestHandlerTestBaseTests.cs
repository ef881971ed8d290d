/*
 * Derives from RequestHandlerTestBase with TestDatabase and the base data builder, and checks the
 * contexts it provides. The authenticated context's session id is looked up in Db and must be the
 * seeded session of user1 with the same token. The anonymous context has no session, and both
 * contexts hold the same Db instance.
 */
using FENREVIA.Framework.Testing;
using FENREVIA.Framework.Testing.Data;
using Microsoft.EntityFrameworkCore;
using NUnit.Framework;
using System.Linq;

namespace FENREVIA.Tests;

public class RequestHandlerTestBaseTests : RequestHandlerTestBase<TestDatabase, BaseTestDataBuilder<TestDatabase>>
{
    [Test]
    public void Contexts_HoldDb_AndAuthenticatedContextIsTheSeededUser1Session()
    {
        var session = Db.UserSessions.Include(s => s.User).SingleOrDefault(s => s.Id == AuthenticatedContext.UserSessionId);

        Assert.That(session, Is.Not.Null);
        Assert.That(session!.User.Id, Is.EqualTo(Data.Users.User1.Id));
        Assert.That(session.User.Username, Is.EqualTo("user1"));
        Assert.That(AuthenticatedContext.UserSession!.Token, Is.EqualTo(session.Token));
        Assert.That(AnonymousContext.UserSession, Is.Null);
        Assert.That(AnonymousContext.Database, Is.SameAs(Db));
        Assert.That(AuthenticatedContext.Database, Is.SameAs(Db));
    }
}
