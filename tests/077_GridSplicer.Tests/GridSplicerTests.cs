using System;
using System.Collections.Generic;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet;
using Xunit;

public class GridSplicerTests
{
    [Fact]
    public void Merge_RefusesAMissingGrid_AndAFileThatIsNoGrid()
    {
        ACGridSplicerNet splicer = new ACGridSplicerNet();
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".grd");
        string grid = Path.GetTempFileName();
        try
        {
            Assert.Throws<ACFileNotFoundException>(() => splicer.MergeFiles(new List<string> { missing }, "out.grd", new SplicerSettings()));
            // An empty file is no grid.
            Assert.Throws<InconsistentLayerTypesException>(() => splicer.MergeFiles(new List<string> { grid }, "out.grd", new SplicerSettings()));
            // No splicer was made, so there is no progress to read.
            Assert.Equal(0.0, splicer.GetProgress());
        }
        finally
        {
            File.Delete(grid);
        }
    }
}
