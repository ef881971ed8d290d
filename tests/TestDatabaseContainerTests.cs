/*
 * Starts the test database through InitDocker, resets it twice and reads it back through a new
 * TestDatabase. Only the seeded rows may remain: one profile with permission1, three users that
 * all point to it, and one session for user1.
 */
using FENREVIA.Framework.Testing;
using FENREVIA.Framework.Testing.Data;
using Microsoft.EntityFrameworkCore;
using NUnit.Framework;
using System.Linq;
using System.Threading.Tasks;

namespace FENREVIA.Tests;

public class TestDatabaseContainerTests
{
    [Test]
    public async Task ResetDatabase_LeavesExactlyTheSeededData()
    {
        await TestDatabaseContainer.InitDocker("testdb", "testuser", "testpassword");

        // The second reset must drop what the first one seeded.
        await TestDatabaseContainer.ResetDatabase<TestDatabase, BaseTestDataBuilder<TestDatabase>>();
        await TestDatabaseContainer.ResetDatabase<TestDatabase, BaseTestDataBuilder<TestDatabase>>();

        using var db = new TestDatabase();
        // SingleAsync fails on zero or several rows, so a profile surviving the first reset fails
        // here.
        var profile = await db.UserProfiles.SingleAsync();
        Assert.That(profile.Name, Is.EqualTo("profile1"));
        Assert.That(profile.Permissions, Is.EqualTo(new[] { "permission1" }));

        // Ordering by Username lets the result be compared with a fixed list regardless of row
        // order.
        var users = await db.Users.Include(u => u.Profile).OrderBy(u => u.Username).ToListAsync();
        Assert.That(users.Select(u => u.Username), Is.EqualTo(new[] { "user1", "user2", "user3" }));
        Assert.That(users.Select(u => u.Profile.Id), Is.All.EqualTo(profile.Id));

        var session = await db.UserSessions.Include(s => s.User).SingleAsync();
        Assert.That(session.User.Username, Is.EqualTo("user1"));
    }
}
