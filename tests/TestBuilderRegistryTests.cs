/*
 * Tests the registry against two builders in this assembly, one named by TestBuilder and one
 * without the attribute.
 */
using FENREVIA.Testing.TestBuilders;
using NUnit.Framework;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FENREVIA.Tests;

[TestBuilder("Sample")]
public class SampleTestBuilder : ITestBuilder
{
    public Task BuildAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
}

public class UnnamedTestBuilder : ITestBuilder
{
    public Task BuildAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
}

public class TestBuilderRegistryTests
{
    [Test]
    public void Initialize_RegistersOnlyNamedBuilders_AndGetBuilderGivesNewInstances()
    {
        TestBuilderRegistry.Initialize(typeof(TestBuilderRegistryTests).Assembly);

        var builder = TestBuilderRegistry.GetBuilder("Sample");
        Assert.That(builder, Is.InstanceOf<SampleTestBuilder>());
        // Each GetBuilder call is expected to create a new instance, not reuse one.
        Assert.That(TestBuilderRegistry.GetBuilder("Sample"), Is.Not.SameAs(builder));
        // Names are matched case-sensitively, so the lower-case name finds nothing.
        Assert.That(TestBuilderRegistry.GetBuilder("sample"), Is.Null);
        // UnnamedTestBuilder implements ITestBuilder but, lacking the attribute, is left out of
        // the list.
        Assert.That(TestBuilderRegistry.GetAllBuilderNames(), Is.EquivalentTo(new[] { "Sample" }));
    }

    [Test]
    public void Attribute_RefusesBlankName()
    {
        // A name of only whitespace is refused when the attribute is constructed.
        Assert.Throws<ArgumentException>(() => new TestBuilderAttribute(" "));
    }
}
