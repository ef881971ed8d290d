namespace FENREVIA.Framework.Backend.Models;

public class User : BaseModel
{
    public string Name { get; set; } = null!;

    public string Username { get; set; } = null!;

    public string Email { get; set; } = null!;

    /// <summary>
    /// The hash from AuthService.EncryptPassword, never the plain text.
    /// </summary>
    public string Password { get; set; } = null!;

    public UserProfile Profile { get; set; } = null!;
}
