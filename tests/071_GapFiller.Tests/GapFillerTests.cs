using System;
using PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase;
using Xunit;

public class GapFillerTests
{
    [Fact]
    public void FillGaps_WithoutAGridGivesNoneAndDisposesOnce()
    {
        GapFiller filler = new GapFiller();

        Assert.Equal(IntPtr.Zero, filler.FillGaps(IntPtr.Zero, "filled"));
        Assert.Equal(0.0, filler.Progress);

        // Dispose frees the buffers once; the finalizer does not run after it.
        filler.Dispose();
        filler.Dispose();
    }
}
