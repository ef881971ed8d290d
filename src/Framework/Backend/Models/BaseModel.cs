/*
 * Common model fields: Guid Id, created and updated times, optional deletion time.
 */
using System;

namespace FENREVIA.Framework.Backend.Models;

public abstract class BaseModel
{
    public Guid Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime UpdatedAt { get; set; }

    public DateTime? DeletedAt { get; set; }
}
