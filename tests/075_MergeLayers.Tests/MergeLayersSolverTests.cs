using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PriveRo.Syvotro.Common.SolverAPI;
using PriveRo.Syvotro.Solvers.MergeLayersDefinitions;
using SolverHost;
using SYVOTRO.Solvers;
using Xunit;

public class MergeLayersSolverTests
{
    private static string PointLayer(string folder, string name, params string[] points)
    {
        string path = Path.Combine(folder, name + ".lyr");
        File.WriteAllText(path, "SYVOTRO-STANDIN-LAYER 1\nclass 65536\ngeometry 73728\nlevels 1\npoints " + points.Length + "\n" + string.Join("\n", points) + "\n");
        return path;
    }

    [Fact]
    public void SolverHost_LoadsTheMergeLayersSolver_WhichMergesTwoPointLayers()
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
                ACMergeLayers solver = Assert.IsType<ACMergeLayers>(loader.GetSolver<IMergeLayersSolver>("MergeLayers"));

                // two point layers (the layer store's text format) give one with the three points
                string a = PointLayer(folder, "a", "1 2 3", "4 5 6"), b = PointLayer(folder, "b", "7 8 9"), merged = Path.Combine(folder, "merged.lyr");
                Assert.True(solver.MergeFeatureLayers(new List<string> { a, b }, null, null, merged));
                string[] lines = File.ReadAllLines(merged);
                Assert.Contains("points 3", lines);
                Assert.Contains("7 8 9", lines);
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
