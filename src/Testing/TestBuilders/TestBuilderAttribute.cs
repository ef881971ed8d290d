using System;

namespace FENREVIA.Testing.TestBuilders;

/// <summary>
/// Marks a class as an FENREVIA.Testing TestBuilder and assigns it a name.
/// </summary>
/// <example>
/// [TestBuilder("Development")]
/// public class DevelopmentTestBuilder : ITestBuilder { ... }
/// </example>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class TestBuilderAttribute : Attribute
{
    /// <summary>
    /// Gets the name of the TestBuilder (e.g., "Development", "Production", "Demo").
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Initializes a new instance of the TestBuilderAttribute class.
    /// </summary>
    /// <param name="name">The name to assign to the TestBuilder.</param>
    public TestBuilderAttribute(string name)
    {
        // Whitespace-only names are rejected as well as null and empty ones, so every registry key
        // has at least one visible character.
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("TestBuilder name cannot be null or empty", nameof(name));

        Name = name;
    }
}
