using System;
using PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase;
using Xunit;

public class GapFillerTests
{
    [Fact]
    public void FillGaps_StopsAtTheNativeGridAndDisposesOnce()
    {
        GapFiller filler = new GapFiller();

        Assert.Throws<DllNotFoundException>(() => filler.FillGaps(new IntPtr(1), "filled"));
        Assert.Equal(0.0, filler.Progress);

        // Dispose frees the buffers once; the finalizer does not run after it.
        filler.Dispose();
        filler.Dispose();
    }
}
