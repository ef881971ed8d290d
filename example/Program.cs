/*
 * Looks up the builder named by the first argument among those registered from this assembly and
 * runs it. It returns 0 after the build, or returns 1 after listing the registered names when no
 * builder matches.
 */
using FENREVIA.Testing.TestBuilders;
using System;
using System.Threading.Tasks;

namespace FENREVIA.Example;

public static class Program
{
    /// <summary>
    /// Runs the test builder named by the first argument, for example "Development".
    /// </summary>
    public static async Task<int> Main(string[] args)
    {
        TestBuilderRegistry.Initialize(typeof(Program).Assembly);

        var name = args.Length > 0 ? args[0] : "";
        var builder = TestBuilderRegistry.GetBuilder(name);
        if (builder == null)
        {
            Console.WriteLine($"No test builder named \"{name}\". Registered: {string.Join(", ", TestBuilderRegistry.GetAllBuilderNames())}");
            return 1;
        }

        await builder.BuildAsync();
        return 0;
    }
}
