using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriveRo.Syvotro.Common.Platform;
using PriveRo.Syvotro.Common.SolverAPI;
using Xunit;

public class TestSolver : ISolver
{
    public void Load(ICorePlatform corePlatform) { }
    public void Unload(ICorePlatform corePlatform) { }
}

public class TestSolverDescriptor : ISolverDescriptor
{
    public Type SolverType { get { return typeof(TestSolver); } }
    public string SolverID { get { return "test-solver"; } }
}

public class ListTracer : MarshalByRefObject, ILogTracer
{
    public List<string> Messages = new List<string>();
    public void TraceErrorMessage(string message) { Messages.Add(message); }
    public void TraceWarningMessage(string message) { Messages.Add(message); }
    public string CreateTraceMessage(string message) { return message; }
}

public class SolverDiscoveryTests
{
    [Fact]
    public void FindsSolverDescriptorInFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        try
        {
            string asm = typeof(TestSolver).Assembly.Location;
            File.Copy(asm, Path.Combine(folder, Path.GetFileName(asm)));
            ListTracer tracer = new ListTracer();

            ISolverDescriptor found = new TypeSearcher<ISolverDescriptor>(folder, tracer).GetTypes().Single();

            Assert.Equal("test-solver", found.SolverID);
            Assert.Equal(typeof(TestSolver), found.SolverType);
            Assert.Empty(tracer.Messages);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ReportsUnsetAndMissingFolderWithLocalisedMessages()
    {
        ListTracer tracer = new ListTracer();
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        Assert.Empty(new TypeSearcher<ISolverDescriptor>("", tracer).GetTypes());
        Assert.Empty(new TypeSearcher<ISolverDescriptor>(missing, tracer).GetTypes());

        Assert.Equal(new[] { "The search directory is not set.", "Directory " + missing + " not found." }, tracer.Messages);
    }

    [Fact]
    public void PlatformDictionaryCreatesAMissingValueOnRead()
    {
        CustomDictionary<string, List<int>> components = new CustomDictionary<string, List<int>>();

        components["solvers"].Add(1);

        Assert.Equal(new[] { 1 }, components["solvers"]);
        Assert.Single(components);
    }
}
