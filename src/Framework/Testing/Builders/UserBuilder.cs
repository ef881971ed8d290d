/*
 * Builds user models with fixed test defaults for identity, contact and password fields; a profile
 * has no default and must be supplied before Build.
 */
using FENREVIA.Framework.Backend.Models;
using FENREVIA.Framework.Backend.Services;
using System;

namespace FENREVIA.Framework.Testing.Builders;

internal sealed class UserBuilder
{
    public UserBuilder WithId(Guid id)
    {
        _id = id;
        return this;
    }

    public UserBuilder WithName(string name)
    {
        _name = name;
        return this;
    }

    public UserBuilder WithUsername(string username)
    {
        _username = username;
        return this;
    }

    public UserBuilder WithEmail(string email)
    {
        _email = email;
        return this;
    }

    public UserBuilder WithPassword(string password)
    {
        _password = password;
        return this;
    }

    public UserBuilder WithProfile(UserProfile profile)
    {
        _profile = profile;
        return this;
    }

    public User Build()
    {
        // Build throws ArgumentNullException when WithProfile was never called.
        ArgumentNullException.ThrowIfNull(_profile, nameof(_profile));

        return new User()
        {
            Id = _id,
            Name = _name,
            Username = _username,
            Email = _email,
            Password = AuthService.EncryptPassword(_password),
            Profile = _profile
        };
    }

    private Guid _id = Guid.NewGuid();

    private string _name = "Test User";

    private string _username = "test.user";

    private string _email = "test.user@example.com";

    private string _password = "Password123!";

    private UserProfile _profile;
}
