namespace FENREVIA.Framework.Backend.Services;

public static class AuthService
{
    /// <summary>
    /// Returns a salted BCrypt hash, so the same password gives a different hash on each call.
    /// </summary>
    public static string EncryptPassword(string password)
    {
        return BCrypt.Net.BCrypt.HashPassword(password);
    }
}
