using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FENREVIA.Testing.TestBuilders;

/// <summary>
/// Registry for discovering and managing TestBuilders via reflection.
/// </summary>
public static class TestBuilderRegistry
{
    /// <summary>
    /// Keys are compared with the default ordinal, case-sensitive comparer, so a lookup for
    /// "development" will not find a builder registered as "Development".
    /// </summary>
    private static readonly Dictionary<string, Type> _builders = new();
    private static bool _initialized = false;

    /// <summary>
    /// Scans an assembly for TestBuilder classes and registers them.
    /// </summary>
    /// <param name="assembly">The assembly to scan for TestBuilders.</param>
    /// <remarks>
    /// This method uses reflection to find all classes that:
    /// - Implement ITestBuilder
    /// - Have the [TestBuilder] attribute
    ///
    /// The attribute must specify a name, which is used as the registry key.
    /// </remarks>
    /// <example>
    /// // In your Program.Main:
    /// TestBuilderRegistry.Initialize(typeof(DatabaseExamples).Assembly);
    /// </example>
    public static void Initialize(Assembly assembly)
    {
        // Only the first call does any scanning, so assemblies passed to later calls are never
        // scanned, even if they differ from the first one.
        if (_initialized)
            return;

        // Interfaces and abstract types are excluded because Activator.CreateInstance could not
        // construct them when GetBuilder runs.
        var builderTypes = assembly.GetTypes()
            .Where(t => typeof(ITestBuilder).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);

        foreach (var type in builderTypes)
        {
            var attr = type.GetCustomAttribute<TestBuilderAttribute>();
            if (attr != null)
            {
                // The indexer overwrites rather than throws, so when two classes share a name the
                // one enumerated last wins, with no warning.
                _builders[attr.Name] = type;
                Console.WriteLine($"[TestBuilderRegistry] Registered: {attr.Name} -> {type.Name}");
            }
            else
            {
                Console.WriteLine($"[TestBuilderRegistry] Warning: {type.Name} implements ITestBuilder but has no [TestBuilder] attribute");
            }
        }

        // This flag is set only after the loop finishes; if GetTypes throws, the registry stays
        // uninitialized and a later call scans again.
        _initialized = true;
        Console.WriteLine($"[TestBuilderRegistry] Total builders registered: {_builders.Count}");
    }

    /// <summary>
    /// Gets a TestBuilder instance by name.
    /// </summary>
    /// <param name="name">The name of the TestBuilder.</param>
    /// <returns>A new instance of the TestBuilder, or null if not found.</returns>
    /// <exception cref="InvalidOperationException">Thrown if registry is not initialized.</exception>
    public static ITestBuilder? GetBuilder(string name)
    {
        if (!_initialized)
            throw new InvalidOperationException("TestBuilderRegistry not initialized. Call Initialize() first.");

        if (_builders.TryGetValue(name, out var type))
        {
            // A new instance is built on each call and needs a public parameterless constructor,
            // otherwise CreateInstance throws.
            return Activator.CreateInstance(type) as ITestBuilder;
        }

        return null;
    }

    /// <summary>
    /// Gets all registered builder names.
    /// </summary>
    /// <returns>Enumerable of registered TestBuilder names.</returns>
    /// <exception cref="InvalidOperationException">Thrown if registry is not initialized.</exception>
    public static IEnumerable<string> GetAllBuilderNames()
    {
        if (!_initialized)
            throw new InvalidOperationException("TestBuilderRegistry not initialized. Call Initialize() first.");

        // This returns the live key collection, not a copy.
        return _builders.Keys;
    }
}
