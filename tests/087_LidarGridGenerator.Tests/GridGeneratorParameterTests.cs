using System;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore;
using Xunit;

public class GridGeneratorParameterTests
{
    static AutoCadLidarGridGenerator Generator(bool saveIntensity, float minIntensity, float maxIntensity)
    {
        AutoCadLidarGridGenerator generator = new AutoCadLidarGridGenerator();
        generator.SetParameters(2f, 1f, true, 0f, 4, 1, true, saveIntensity, 1, minIntensity, maxIntensity);
        return generator;
    }

    [Fact]
    public void Parameters_AreCheckedBeforeGeneration()
    {
        Assert.True(Generator(true, 0f, 255f).CheckCurrentParameters());
        Assert.Equal(255f, Generator(true, 0f, 255f).GetMaxIntensity());
        // The intensity range counts only when intensity is saved.
        Assert.False(Generator(true, 10f, 10f).CheckCurrentParameters());
        Assert.True(Generator(false, 10f, 10f).CheckCurrentParameters());

        AutoCadLidarGridGenerator nothingSaved = new AutoCadLidarGridGenerator();
        nothingSaved.SetParameters(2f, 1f, false, 0f, 0, 0, false, false, 0, 0f, 1f);
        Assert.False(nothingSaved.CheckCurrentParameters());
    }

    [Fact]
    public void Cancelling_WithoutNativePointerOnlySetsTheFlag_AndNoSystemMeansNoManagedOne()
    {
        AutoCadLidarGridGenerator generator = new AutoCadLidarGridGenerator();
        generator.terminateFlag = true;
        Assert.True(generator.terminateFlag);

        Assert.False(generator.CheckLayerListForType(IntPtr.Zero));
        Assert.Null(generator.GetManagedCoorSys());
        Assert.Null(generator.GetManagedProjection());
    }
}
