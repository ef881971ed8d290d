/*
 * Named profile with permission strings, an empty array by default.
 */
namespace FENREVIA.Framework.Backend.Models;

public class UserProfile : BaseModel
{
    public string Name { get; set; } = null!;

    public string[] Permissions { get; set; } = [];
}
