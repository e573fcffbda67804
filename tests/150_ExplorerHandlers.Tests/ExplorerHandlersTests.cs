using System;
using System.IO;
using Xunit;

// The explorer stand-in runs the drafting handlers' commands on a drawing project; local paths are
// Windows paths, read with MONO_IOMAP=all as CI sets it.
public class ExplorerHandlersTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "exph" + Guid.NewGuid().ToString("N"));
    readonly string handlers = typeof(Connectivity.Explorer.ExtensionHandlerAutocad.AutocadExtHandler).Assembly.Location;
    readonly TextWriter console = Console.Out, errors = Console.Error;
    readonly StringWriter output = new StringWriter();

    public ExplorerHandlersTests()
    {
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "p.wdp"), "=Main\na.dwg\nb.dwg\n");
        foreach (string name in new[] { "a.dwg", "b.dwg", "c.dwg", "p.wdl" })
            File.WriteAllText(Path.Combine(dir, name), name);
        Console.SetOut(output);
        Console.SetError(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Console.SetError(errors);
        Directory.Delete(dir, true);
    }

    int Run(params string[] args)
    {
        string[] all = new string[args.Length + 1];
        all[0] = handlers;
        for (int i = 0; i < args.Length; i++)
            all[i + 1] = i == 0 ? args[i] : Path.Combine(dir, args[i]);
        return Program.Main(all);
    }

    [Fact]
    public void ProjectRename_CopiesTheProjectAndItsConfigFilesUnderTheNewName()
    {
        Assert.Equal(0, Run("rename", "p.wdp=q.wdp", "p.wdl", "a.dwg"));

        Assert.Equal("=Main\na.dwg\nb.dwg\n", File.ReadAllText(Path.Combine(dir, "q.wdp")));
        Assert.Equal("p.wdl", File.ReadAllText(Path.Combine(dir, "q.wdl")));
    }

    [Fact]
    public void ConfigFileRename_IsRefused()
    {
        Assert.Equal(1, Run("rename", "p.wdp", "p.wdl=q.wdl"));

        Assert.Contains("renamed with its project", output.ToString());
        Assert.False(File.Exists(Path.Combine(dir, "q.wdl")));
    }

    // The drawing library reads only the version header of the drawing it opens.
    [Fact]
    public void DrawingRename_RewritesTheProjectFileWithTheNewName()
    {
        File.WriteAllText(Path.Combine(dir, "a.dwg"), "AC1032");

        Assert.Equal(0, Run("rename", "p.wdp", "a.dwg=a2.dwg", "b.dwg"));

        Assert.Equal(new[] { "=Main", "a2.dwg", "b.dwg" }, File.ReadAllLines(Path.Combine(dir, "p.wdp")));
        Assert.Equal("AC1032", File.ReadAllText(Path.Combine(dir, "a2.dwg")));
    }

    [Fact]
    public void DrawingReplace_PointsTheProjectFileAtTheReplacement()
    {
        Assert.Equal(0, Run("replace", "p.wdp", "a.dwg=c.dwg", "b.dwg"));

        Assert.Equal(new[] { "=Main", "c.dwg", "b.dwg" }, File.ReadAllLines(Path.Combine(dir, "p.wdp")));
    }

    // The hidden drafting host is looked up through WMI and the registry, which Mono lacks: the
    // print handler reports that the host cannot be started.
    [Fact]
    public void DrawingPrint_StopsWhereTheDraftingHostCannotBeStarted()
    {
        Assert.Equal(1, Run("print", "a.dwg"));

        Assert.Contains("a.dwg cannot be printed: The drafting host could not be started", output.ToString());
    }
}
