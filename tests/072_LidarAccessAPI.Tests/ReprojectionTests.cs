using System;
using System.Globalization;
using System.IO;
using System.Text;
using PriveRo.LidarAccessAPI.Core;
using LayerReprojector = PriveRo.LidarAccessAPI.Reprojection.Reprojector;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using Xunit;
using Builder = PriveRo.LidarAccessAPI.PyramidBuilder.PyramidBuilder;

// Layers, reprojection and pyramids through 129's bridge, on the plain native stand-in (stubs/SdeBridge): layers are
// that stand-in's text files, which the tests write here.
public class ReprojectionTests
{
    private static string GeographicLayer(params double[] lonLatZ)
    {
        StringBuilder text = new StringBuilder("SYVOTRO-STANDIN-LAYER 1\nclass 65536\ngeometry 73728\nlevels 1\n");
        text.Append("geo 1 -1 6378137 298.257223563 0.017453292519943295 0 WGS 84\n");
        text.AppendFormat("points {0}\n", lonLatZ.Length / 3);
        for (int i = 0; i < lonLatZ.Length; i += 3)
            text.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2}\n", lonLatZ[i], lonLatZ[i + 1], lonLatZ[i + 2]);
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text.ToString());
        return path;
    }

    [Fact]
    public void ReprojectsAGeographicLayerToUtmAndBack()
    {
        string source = GeographicLayer(3, 0, 10, 3, 45, 20, 4.5, 44, 30);
        string utm = source + ".utm", back = source + ".geo";
        using (LayerReprojector reprojector = new LayerReprojector())
        {
            Assert.True(reprojector.CanReproject(source, 32631));
            Assert.True(reprojector.Reproject(source, utm, 32631));
            Assert.True(reprojector.Reproject(utm, back, 4326));
        }
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(utm));
            Assert.Equal(3ul, layer.CountObjects);
            Assert.Equal("WGS 84 / UTM zone 31N", layer.Projection.Name);
            // On the central meridian: the false easting, and the meridian arc to 45 degrees scaled by 0.9996.
            Box3DNet extent = layer.Extent;
            Assert.Equal(0.0, extent.bottom, 3);
            Assert.Equal(500000.0, extent.left, 3);
            Assert.Equal(4982950.4, extent.top, 0);
            Assert.True(extent.right > 600000 && extent.right < 700000);
            Assert.Equal(10.0, extent.zMin);
            Assert.Equal(30.0, extent.zMax);
        }
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(back));
            Assert.Null(layer.Projection);
            Box3DNet extent = layer.Extent;
            Assert.Equal(3.0, extent.left, 7);
            Assert.Equal(4.5, extent.right, 7);
            Assert.Equal(45.0, extent.top, 7);
        }
    }

    [Fact]
    public void RefusesSystemsItCannotCompute()
    {
        string source = GeographicLayer(3, 45, 0);
        using (LayerReprojector reprojector = new LayerReprojector())
        {
            // Lambert-93 is in the EPSG table but not a UTM zone: refused, no layer written.
            Assert.False(reprojector.CanReproject(source, 2154));
            Assert.False(reprojector.Reproject(source, source + ".l93", 2154));
            Assert.False(File.Exists(source + ".l93"));
            Assert.Throws<ACFileNotFoundException>(() => reprojector.Reproject(source + ".missing", source + ".out", 32631));
        }
    }

    [Fact]
    public void AssignedSystemIsKeptByTheLayer()
    {
        string path = GeographicLayer(1, 2, 3, 4, 5, 6);
        File.WriteAllText(path, File.ReadAllText(path).Replace("geo 1 -1 6378137 298.257223563 0.017453292519943295 0 WGS 84\n", ""));
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(path));
            Assert.Null(layer.CoorSys);
            Assert.True(layer.AssignProjection(32632));
            Assert.False(layer.AssignProjection(32633));
        }
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(path));
            Assert.Equal(32632, layer.EPSGCode);
            Assert.Equal(9.0, layer.Projection.Parameters[0].Value);
        }
    }

    [Fact]
    public void PyramidQuartersThePointsOnEachLevel()
    {
        double[] points = new double[3 * 20];
        for (int i = 0; i < 20; i++)
        {
            points[3 * i] = i * 0.01;
            points[3 * i + 1] = 45 + i * 0.01;
        }
        string path = GeographicLayer(points);
        using (Builder builder = new Builder())
        {
            ulong size = 0;
            Assert.True(builder.CheckFreeDiskSpace(path, ref size));
            // 20 points: levels of 5, 2 and 1 points, 24 bytes a point
            Assert.Equal(8ul * 24, size);
            Assert.True(builder.BuildPyramid(path));
            Assert.Equal(1.0, builder.ProcessProgress);
        }
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(path));
            Assert.Equal(4u, layer.CountJagges);
            Assert.True(layer.IsPyramidExist);
            Assert.Equal(5ul, layer.GetCountObjectsOnJagge(1));
        }
    }
}
