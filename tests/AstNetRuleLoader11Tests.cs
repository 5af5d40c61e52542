/*
 * Tests the loader against this test assembly: each sample type carries a fixed Guid attribute,
 * and calls pass the assembly path with a type's GUID, expecting a fresh instance each time, and
 * exceptions for a missing file, a type lacking a parameterless constructor, or an unknown GUID.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Autodesk.AdvanceSteel.DotNetHelper;
using Xunit;

// The user's plug-ins that the tests load from this assembly.
[Guid("5E3A1C52-7B7E-4C0B-9D8A-2F4E6B1A0001")]
public class SampleRule
{
}

[Guid("5E3A1C52-7B7E-4C0B-9D8A-2F4E6B1A0002")]
public class SampleModule
{
}

[Guid("5E3A1C52-7B7E-4C0B-9D8A-2F4E6B1A0003")]
public class NoParameterlessConstructor
{
    public NoParameterlessConstructor(int value)
    {
    }
}

public class AstNetRuleLoader11Tests
{
    /// <summary>
    /// Location is this assembly's file path, so the loader reads the sample types from the running
    /// tests.
    /// </summary>
    static readonly string dll = typeof(SampleRule).Assembly.Location;
    readonly IAstNetRuleLoader11 loader = new AstNetRuleLoader11();

    [Fact]
    public void GetRuleCreatesANewInstanceOfTheTypeWithTheGuid()
    {
        object rule = loader.GetRule(dll, typeof(SampleRule).GUID);

        Assert.IsType<SampleRule>(rule);
        // A second call must yield a different object, so instances are not cached.
        Assert.NotSame(rule, loader.GetRule(dll, typeof(SampleRule).GUID));
    }

    [Fact]
    public void GetNSAModuleCreatesANewInstanceOfTheTypeWithTheGuid()
    {
        object module = loader.GetNSAModule(dll, typeof(SampleModule).GUID);

        Assert.IsType<SampleModule>(module);
        Assert.NotSame(module, loader.GetNSAModule(dll, typeof(SampleModule).GUID));
    }

    [Fact]
    public void FailuresThrow()
    {
        Assert.Throws<FileNotFoundException>(() => loader.GetRule("missing.dll", typeof(SampleRule).GUID));
        Assert.ThrowsAny<Exception>(() => loader.GetNSAModule(dll, typeof(NoParameterlessConstructor).GUID));
        Assert.ThrowsAny<Exception>(() => loader.GetRule(dll, Guid.NewGuid()));
    }
}
