using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff;
using Xunit;

public class ExportTiffTests
{
    [Fact]
    public unsafe void TagsAllocateZeroedColourMapsAndFreeThemOnce()
    {
        ExportTiffTags tags = new ExportTiffTags();
        Assert.Equal(0, tags.redColors[255] + tags.greenColors[0] + tags.blueColors[128]);
        tags.ReleaseResources();
        Assert.True(tags.redColors == null && tags.greenColors == null && tags.blueColors == null);
        tags.ReleaseResources();
    }

    [Fact]
    public void ExportIsCancelledAndRefusesAMissingLayer()
    {
        ACExportTIFF export = new ACExportTIFF();
        Assert.False(export.GetTerminate());
        Assert.True(export.TerminateCalculation());
        Assert.True(export.GetTerminate());
        string missing = Path.Combine(Path.GetTempPath(), "no-such-layer.lyr");
        Assert.Throws<ACFileNotFoundException>(() => export.ExportLayer(missing, missing + ".tif"));
        // a new export clears the stop of the one before
        Assert.False(export.GetTerminate());
        export.ReleaseResources();
    }
}
