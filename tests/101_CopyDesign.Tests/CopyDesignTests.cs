using System;
using System.IO;
using Xunit;

// The explorer stand-in copies a drawing project through the handlers; local paths are Windows
// paths, read with MONO_IOMAP=all as CI sets it.
public class CopyDesignTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "copyd" + Guid.NewGuid().ToString("N"));

    public void Dispose() { Directory.Delete(dir, true); }

    string Write(string name, string text)
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ProjectCopy_CopiesDrawingsAndRewritesTheProjectFile()
    {
        string project = Write("proj/p.wdp", "=Main\na.dwg\nsub\\b.dwg\n");
        string a = Write("proj/a.dwg", "A"), b = Write("proj/sub/b.dwg", "B");
        string handlers = typeof(Connectivity.Request.ExtensionHandler.Autocad.RequestLibrary).Assembly.Location;
        string target = Path.Combine(dir, "new");

        Assert.Equal(0, Program.Main(new[] { handlers, "copy", target, project + "=q.wdp", a + "=a2.dwg", b }));

        Assert.Equal(new[] { "=Main", "a2.dwg", "sub\\b.dwg" }, File.ReadAllLines(Path.Combine(target, "q.wdp")));
        Assert.Equal("A", File.ReadAllText(Path.Combine(target, "a2.dwg")));
        Assert.Equal("B", File.ReadAllText(Path.Combine(target, "sub", "b.dwg")));
    }

    [Fact]
    public void DrawingCopy_GoesThroughTheDwgDispatcherToTheDraftingHandler()
    {
        string drawing = Write("d/x.dwg", "X");
        string handlers = typeof(Connectivity.Request.ExtensionHandler.Autocad.RequestLibrary).Assembly.Location + ";"
            + typeof(Connectivity.Request.ExtensionHandler.Dwg.RequestLibrary).Assembly.Location;
        string target = Path.Combine(dir, "new");

        Assert.Equal(0, Program.Main(new[] { handlers, "copy", target, drawing + "=y.dwg" }));

        Assert.Equal("X", File.ReadAllText(Path.Combine(target, "y.dwg")));
    }
}
