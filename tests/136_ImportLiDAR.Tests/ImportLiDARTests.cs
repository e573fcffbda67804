using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR;
using Xunit;

public class ImportLiDARTests
{
    private static string PointFile(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void AsciiHeaderIsCheckedAndTheImportSized()
    {
        // one declared header line, one more found (column names), then X Y Z I rows
        string file = PointFile("survey 2009\nX Y Z I\n20.5 45.1 101.2 7\n20.6 45.2 101.9 9\n\n20.7 45.3 102.0 3\n");
        ImportLiDARParams p = new ImportLiDARParams { countHeaderLine = 1, coorSys = new CoorSys() };
        ACImportLiDARCore core = new ACImportLiDARCore();
        Assert.True(core.InitParams(file, p));
        Assert.True(core.CanImportFile(file, p));
        ulong size = 0;
        Assert.True(core.CheckImportFileSize(file, file + ".lyr", p, ref size));
        // three rows of X, Y (double), Z and intensity (float)
        Assert.Equal(3ul * 24, size);
        core.ReleaseResources();
    }

    [Fact]
    public void RowsThatCannotBeReadAreRefused()
    {
        ImportLiDARParams p = new ImportLiDARParams { coorSys = new CoorSys() };
        ACImportLiDARCore core = new ACImportLiDARCore();
        // projected coordinates under geographic control with a geographic system
        string projected = PointFile("500000 6000000 10 1\n");
        Assert.True(core.InitParams(projected, p));
        Assert.False(core.CanImportFile(projected, p));
        // the Z column lies outside the rows
        p.posZ = 5;
        Assert.False(core.InitParams(projected, p));
        Assert.Throws<ACFileNotFoundException>(() => core.InitParams(projected + ".missing", p));
        core.ReleaseResources();
    }
}
