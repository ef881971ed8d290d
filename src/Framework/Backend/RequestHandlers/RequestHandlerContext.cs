using FENREVIA.Framework.Backend.Models;
using System;

namespace FENREVIA.Framework.Backend.RequestHandlers;

/// <summary>
/// What a request handler is given: the database, and the caller's session, which is null for an
/// anonymous request.
/// </summary>
public class RequestHandlerContext
{
    public BaseDatabase Database { get; set; } = null!;

    public UserSession? UserSession { get; set; }

    public Guid? UserSessionId { get; set; }
}
