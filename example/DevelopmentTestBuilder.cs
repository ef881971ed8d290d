/*
 * Starts the test database through InitDocker with a fixed name, user and password, then reseeds
 * it through ResetDatabase with the base data builder. A new ExampleDatabase is opened only after
 * both calls, and it prints each seeded user with the name of their profile.
 */
using FENREVIA.Framework.Testing;
using FENREVIA.Framework.Testing.Data;
using FENREVIA.Testing.TestBuilders;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace FENREVIA.Example;

/// <summary>
/// Starts the test database, seeds the default users and prints them as read back from it.
/// </summary>
[TestBuilder("Development")]
public class DevelopmentTestBuilder : ITestBuilder
{
    public async Task BuildAsync(CancellationToken cancellationToken = default)
    {
        await TestDatabaseContainer.InitDocker("exampledb", "exampleuser", "examplepassword");
        await TestDatabaseContainer.ResetDatabase<ExampleDatabase, BaseTestDataBuilder<ExampleDatabase>>();

        using var db = new ExampleDatabase();
        // Include loads each user's Profile in the same query, because the print below reads
        // Profile.Name; ordering by Username keeps the output stable between runs.
        var users = await db.Users.Include(u => u.Profile).OrderBy(u => u.Username).ToListAsync(cancellationToken);
        foreach (var user in users)
        {
            Console.WriteLine($"{user.Username}: {user.Name} <{user.Email}>, profile {user.Profile.Name}");
        }
    }
}
