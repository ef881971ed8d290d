/*
 * Manages one MySQL container per test process through Testcontainers and resets the schema
 * between tests. InitDocker starts the container on first use, ResetDatabase drops, recreates and
 * seeds the database, and OnConfiguring points an Entity Framework context at the running
 * container. Because OnConfiguring needs the container, InitDocker must run before any context is
 * created.
 */
using FENREVIA.Framework.Backend;
using FENREVIA.Framework.Testing.Data;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using System;
using System.Threading.Tasks;
using Testcontainers.MySql;

namespace FENREVIA.Framework.Testing;

public static class TestDatabaseContainer
{
    private static MySqlContainer Container { get; set; } = null!;

    public static async Task InitDocker(string database, string username, string password)
    {
        // Later calls ignore their arguments and reuse the running container.
        if (Container == null)
        {
            Container = new MySqlBuilder()
                .WithImage("mysql:8.0.40")
                .WithDatabase(database)
                .WithUsername(username)
                .WithPassword(password)
                .WithCleanUp(true)
                .Build();

            Console.WriteLine("Starting MySQL Docker container...");
            await Container.StartAsync();
            Console.WriteLine("MySQL Docker container started.");
        }
    }

    /// <summary>
    /// Returns the builder whose data was seeded, so its models are the database's rows.
    /// </summary>
    public static async Task<B> ResetDatabase<D,B>()
        where D : BaseDatabase, new()
        where B : BaseTestDataBuilder<D>
    {
        var db = new D();

        Console.WriteLine("Resetting database by deleting then re-creating it...");
        // Pooled connections are cleared first so that none opened against the old database is
        // reused after it is dropped.
        MySqlConnection.ClearAllPools();
        await db.Database.EnsureDeletedAsync();

        await db.Database.EnsureCreatedAsync();
        Console.WriteLine("Database reset complete.");

        Console.WriteLine("Hydrating database with test data...");
        // B must have a public constructor that takes the database instance.
        var builder = Activator.CreateInstance(typeof(B), [db]) as B;

        await builder!.SeedDefaultDataAsync();
        return builder;
    }

    public static bool OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        if (Container == null)
        {
            // Returns false before InitDocker has started a container, leaving the options
            // untouched.
            return false;
        }

        string connectionString = Container.GetConnectionString();

        var version = new MySqlServerVersion("8.0.40");

        optionsBuilder.UseMySql(connectionString, version,
            options => options
                .UseMicrosoftJson() // For JsonObject -> JSON
                .EnableRetryOnFailure())
            .EnableDetailedErrors()
            .EnableSensitiveDataLogging();

        return true;
    }
}
