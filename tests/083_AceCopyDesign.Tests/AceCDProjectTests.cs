using System;
using System.IO;
using AceCopyDesign;
using Xunit;

// Node names are Windows paths; Mono reads their folders with MONO_IOMAP=all, as CI sets it.
public class AceCDProjectTests : IDisposable
{
    const string Proj = @"C:\Work\Proj\";
    readonly string dir = Path.Combine(Path.GetTempPath(), "acecd" + Guid.NewGuid().ToString("N"));
    readonly string file;

    public AceCDProjectTests()
    {
        Directory.CreateDirectory(dir);
        file = Path.Combine(dir, "proj.wdp");
    }

    public void Dispose() { Directory.Delete(dir, true); }

    static AceOperationNode Node(string org, string name, string path, AceOperationNode.FileOperationType op)
    {
        return new AceOperationNode(Proj + org, name, path, op);
    }

    [Fact]
    public void UpdateProject_CopiesRenamesAndExcludesWithRelativePaths()
    {
        File.WriteAllText(file, "+[1]Company\n=Main\na.dwg\n==Sub\nsub\\b.dwg\n===desc of c\nc.dwg\n\nother.dwg\nd.dwg\n");
        var nodes = new[]
        {
            Node("proj.wdp", "proj.wdp", @"C:\New\", AceOperationNode.FileOperationType.Copy),
            Node("a.dwg", "a2.dwg", @"C:\New", AceOperationNode.FileOperationType.Copy),
            Node(@"sub\b.dwg", "b.dwg", @"C:\New\sub", AceOperationNode.FileOperationType.Rename),
            Node("c.dwg", "c.dwg", @"C:\New", AceOperationNode.FileOperationType.Exclude),
            Node("d.dwg", "d.dwg", @"C:\Other", AceOperationNode.FileOperationType.Rename),
        };

        Assert.Equal(AceCDProject.Error.eNone, new AceCDProject().UpdateProject(file, nodes));
        Assert.Equal(new[] { "+[1]Company", "=Main", "a2.dwg", "==Sub", @"sub\b.dwg", "other.dwg", @"..\Other\d.dwg" },
            File.ReadAllLines(file));
        Assert.False(File.Exists(file + "temp"));
    }

    [Fact]
    public void UpdateProject_RejectsBadInputAndLeavesFileAlone()
    {
        var project = new AceCDProject();
        var head = Node("proj.wdp", "proj.wdp", @"C:\New", AceOperationNode.FileOperationType.Exclude);
        Assert.Equal(AceCDProject.Error.eFileNotExist, project.UpdateProject(Path.Combine(dir, "none.wdp"), new[] { head }));

        File.WriteAllText(file, "a.dwg\n");
        Assert.Equal(AceCDProject.Error.eInvalidInput, project.UpdateProject(file, new AceOperationNode[0]));
        Assert.Equal(AceCDProject.Error.eNone, project.UpdateProject(file, new[] { head }));
        Assert.Equal("a.dwg\n", File.ReadAllText(file));
    }

    [Fact]
    public void UpdateProject_RestoresOriginalWhenADrawingIsMissing()
    {
        const string text = "=Main\na.dwg\n\nb.dwg\n";
        File.WriteAllText(file, text);
        var nodes = new[]
        {
            Node("proj.wdp", "proj.wdp", @"C:\New", AceOperationNode.FileOperationType.Copy),
            Node("a.dwg", "a.dwg", @"C:\New", AceOperationNode.FileOperationType.Copy),
            Node("x.dwg", "x.dwg", @"C:\New", AceOperationNode.FileOperationType.Copy),
        };

        Assert.Equal(AceCDProject.Error.eInvalidInput, new AceCDProject().UpdateProject(file, nodes));
        Assert.Equal(text, File.ReadAllText(file));
        Assert.False(File.Exists(file + "temp"));
    }
}
