using System.Threading;
using System.Threading.Tasks;

namespace FENREVIA.Testing.TestBuilders;

/// <summary>
/// A named builder that can be discovered by the TestBuilderRegistry.
/// </summary>
public interface ITestBuilder
{
    /// <summary>
    /// Runs the builder.
    /// </summary>
    Task BuildAsync(CancellationToken cancellationToken = default);
}
