using System.Collections.Generic;
using System.IO;
using PriveRo.LidarAccessAPI.Merge;
using Xunit;

// Grid splicing through 077 on its plain native stand-in (stubs/ACGridSplicerNet): ESRI ASCII grids the test writes.
public class RasterMergeTests
{
    private static string Grid(double left, double bottom, string rows)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "ncols 2\nnrows 2\nxllcorner {0}\nyllcorner {1}\ncellsize 1\nNODATA_value -9999\n{2}", left, bottom, rows));
        return path;
    }

    [Fact]
    public void TwoGridsGiveOneSplicedGrid()
    {
        // Side by side, overlapping in the column x 1..2, where the average is taken.
        string a = Grid(0, 0, "1 2\n3 4\n"), b = Grid(1, 0, "10 20\n30 -9999\n");
        string dest = a + ".asc";
        using (RasterMerger merger = new RasterMerger())
        {
            RasterMergeParameters parameters = new RasterMergeParameters { OverlapMode = OverlapMode.AverageValue };
            List<string> grids = new List<string> { a, b };
            Assert.True(merger.CheckMergeFiles(grids, parameters));
            ulong size = 0;
            Assert.True(merger.CheckFreeDiskSpace(grids, dest, parameters, ref size));
            Assert.Equal(6ul * sizeof(float), size);
            Assert.True(merger.MergeFiles(grids, dest, parameters));
            Assert.Equal(1.0, merger.ProcessProgress);
        }
        string[] lines = File.ReadAllLines(dest);
        Assert.Equal("ncols 3", lines[0]);
        Assert.Equal("nrows 2", lines[1]);
        Assert.Equal("1 6 20", lines[6]);
        Assert.Equal("3 17 -9999", lines[7]);
    }
}
