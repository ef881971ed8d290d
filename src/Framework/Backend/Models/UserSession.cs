/*
 * Links a session token to the User it belongs to.
 */
namespace FENREVIA.Framework.Backend.Models;

public class UserSession : BaseModel
{
    public User User { get; set; } = null!;

    public string Token { get; set; } = null!;
}
