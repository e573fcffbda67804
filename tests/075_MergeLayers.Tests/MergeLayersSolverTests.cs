using System;
using System.Collections;
using System.IO;
using PriveRo.Syvotro.Common.SolverAPI;
using PriveRo.Syvotro.Solvers.MergeLayersDefinitions;
using SolverHost;
using SYVOTRO.Solvers;
using Xunit;

public class MergeLayersSolverTests
{
    [Fact]
    public void SolverHost_FindsAndLoadsTheMergeLayersSolver()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        try
        {
            string dll = typeof(ACMergeLayers).Assembly.Location;
            File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll)));
            using (CorePlatform platform = new CorePlatform(folder))
            {
                SolverLoader loader = new SolverLoader();
                platform.AddComponent(loader);
                loader.LoadSolvers(platform);

                Assert.Equal(1, loader.SolversCount);
                Assert.IsType<ACMergeLayers>(loader.GetSolver<IMergeLayersSolver>("MergeLayers"));
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void Merge_CountsItsStepsAndNeedsTheDependencyTables()
    {
        ACMergeLayers merger = new ACMergeLayers();
        Hashtable layers = new Hashtable { { new IntPtr(1), new[] { 0, 1 } }, { new IntPtr(2), new[] { 0 } } };

        // without the field dependency tables the merge stops before it copies anything
        Assert.Throws<NullReferenceException>(() => merger.MergeFeatureLayers(layers, null, null, new Hashtable(), Path.Combine(Path.GetTempPath(), "merged"), false, new AsyncMergeLayersController()));

        Assert.Equal(3, merger.StepsNumber);
        Assert.Equal("Merging layers", merger.TaskDescription);
        // A caller may stop the merge once it has begun.
        merger.Terminate = true;
        Assert.True(merger.Terminate);
    }
}
