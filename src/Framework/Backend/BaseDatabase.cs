using FENREVIA.Framework.Backend.Models;
using Microsoft.EntityFrameworkCore;

namespace FENREVIA.Framework.Backend;

/// <summary>
/// The framework's tables; an application's database derives from this class and configures the
/// connection in its own OnConfiguring.
/// </summary>
public abstract class BaseDatabase : DbContext
{
    public DbSet<UserProfile> UserProfiles => Set<UserProfile>();

    public DbSet<User> Users => Set<User>();

    public DbSet<UserSession> UserSessions => Set<UserSession>();
}
