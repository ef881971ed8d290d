/*
 * Builds session models for a given user, generating a token when none was set.
 */
using FENREVIA.Framework.Backend.Models;
using System;

namespace FENREVIA.Framework.Testing.Builders;

internal sealed class UserSessionBuilder
{
    public UserSessionBuilder WithId(Guid id)
    {
        _id = id;
        return this;
    }

    public UserSessionBuilder ForUser(User user)
    {
        _user = user;
        return this;
    }

    public UserSessionBuilder WithToken(string token)
    {
        _token = token;
        return this;
    }

    public UserSession Build()
    {
        // A user is required; Build throws ArgumentNullException when ForUser was never called.
        ArgumentNullException.ThrowIfNull(_user, nameof(_user));

        return new UserSession()
        {
            Id = _id,
            User = _user,
            Token = _token ?? Convert.ToBase64String(Guid.NewGuid().ToByteArray())
        };
    }

    private Guid _id = Guid.NewGuid();

    private User _user;

    private string _token;
}
