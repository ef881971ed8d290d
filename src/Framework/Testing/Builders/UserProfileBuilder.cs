/*
 * Builds user profile models with a name and a permission list, defaulting to a single permission.
 */
using FENREVIA.Framework.Backend.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENREVIA.Framework.Testing.Builders;

internal sealed class UserProfileBuilder
{
    public UserProfileBuilder WithId(Guid id)
    {
        _id = id;
        return this;
    }

    public UserProfileBuilder WithName(string name)
    {
        _name = name;
        return this;
    }

    public UserProfileBuilder WithPermissions(params string[] permissions)
    {
        // Calling WithPermissions with no arguments leaves an empty list rather than the default.
        _permissions = permissions;
        return this;
    }

    public UserProfile Build()
    {
        return new UserProfile()
        {
            Id = _id,
            Name = _name,
            Permissions = _permissions.ToArray()
        };
    }

    private Guid _id = Guid.NewGuid();

    private string _name = "profile";

    private IReadOnlyCollection<string> _permissions = ["permission1"];
}
