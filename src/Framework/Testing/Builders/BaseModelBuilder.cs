/*
 * Fluent builder that fills the id and timestamp properties common to every model; B is the
 * deriving builder itself, so each With method returns that derived type and a chain keeps access
 * to its extra methods.
 */
using FENREVIA.Framework.Backend.Models;
using System;

namespace FENREVIA.Framework.Testing.Builders;

public class BaseModelBuilder<B>
    where B : BaseModelBuilder<B>
{
    public B WithId(Guid id)
    {
        _id = id;
        return this as B;
    }

    public B WithCreatedAt(DateTime createdAt)
    {
        _createdAt = createdAt;
        return this as B;
    }

    public B WithUpdatedAt(DateTime updatedAt)
    {
        _updatedAt = updatedAt;
        return this as B;
    }

    public B WithDeletedAt(DateTime? deletedAt)
    {
        _deletedAt = deletedAt;
        return this as B;
    }

    public T Build<T>()
        where T : BaseModel, new()
    {
        return new T()
        {
            Id = _id,
            CreatedAt = _createdAt,
            UpdatedAt = _updatedAt,
            DeletedAt = _deletedAt,
        };
    }

    /// <summary>
    /// Defaults are taken once, when the builder is created, so two models built from one builder
    /// share the same Id.
    /// </summary>
    private Guid _id = Guid.NewGuid();

    private DateTime _createdAt = DateTime.UtcNow;

    private DateTime _updatedAt = DateTime.UtcNow;

    private DateTime? _deletedAt = null;
}
