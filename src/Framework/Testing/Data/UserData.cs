/*
 * Creates one profile, three users sharing it and a session for the first user, all in memory at
 * construction; SeedAsync then adds them to a database context and saves.
 */
using FENREVIA.Framework.Backend;
using FENREVIA.Framework.Backend.Models;
using FENREVIA.Framework.Testing.Builders;
using System.Threading.Tasks;

namespace FENREVIA.Framework.Testing.Data;

public class UserData
{
    public UserProfile Profile { get; set; }

    public User User1 { get; set; }

    public User User2 { get; set; }

    public User User3 { get; set; }

    public UserSession Session { get; set; }

    public UserData()
    {
        // All three users point at this one instance, so seeding inserts a single profile row.
        Profile = new UserProfileBuilder()
            .WithName("profile1")
            .Build();

        User1 = new UserBuilder()
            .WithName("First User")
            .WithUsername("user1")
            .WithEmail("user1@example.com")
            .WithPassword("password1")
            .WithProfile(Profile)
            .Build();

        User2 = new UserBuilder()
            .WithName("Second User")
            .WithUsername("user2")
            .WithEmail("user2@example.com")
            .WithPassword("password2")
            .WithProfile(Profile)
            .Build();

        User3 = new UserBuilder()
            .WithName("Third User")
            .WithUsername("user3")
            .WithEmail("user3@example.com")
            .WithPassword("password3")
            .WithProfile(Profile)
            .Build();

        // The session belongs to User1, which is the user behind authenticated test contexts.
        Session = new UserSessionBuilder()
            .ForUser(User1)
            .Build();
    }

    public async Task SeedAsync(BaseDatabase db)
    {
        await db.UserProfiles.AddAsync(Profile);
        await db.Users.AddRangeAsync(User1, User2, User3);
        await db.UserSessions.AddAsync(Session);
        // Saving here commits the rows even when the caller saves nothing afterwards.
        await db.SaveChangesAsync();
    }
}
