using System;
using System.IO;
using PriveRo.IsdCodecAPI;
using PriveRo.IsdCodecAPI.Common;
using PriveRo.IsdCodecAPI.Core;
using PriveRo.Syvotro.Core.SdeBridge;
using Xunit;

// 130's codec dictionary and codec loading, with 104's CustomVectorCodec (and a raster codec of the test's) as the registered codec.
public class CodecTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "codecs-" + Guid.NewGuid().ToString("N"));
    readonly string codecPath = Path.Combine(Path.GetDirectoryName(typeof(CodecManager).Assembly.Location), "CustomVectorCodec.dll");

    public CodecTests() { Directory.CreateDirectory(folder); }
    public void Dispose() { Directory.Delete(folder, true); }

    string Dictionary { get { return Path.Combine(folder, "codecs.xml"); } }

    CodecInfo Info(string name, DataType dataType, bool importable, bool exportable)
    {
        return new CodecInfo(name, "CustomData", codecPath, dataType, importable, exportable);
    }

    [Fact]
    public void Codec_RegisteredListedAndUnregistered()
    {
        CodecInfo info = Info("CustomVectorCodec", DataType.Vector, false, false);
        new CodecManager(Dictionary).RegisterCodec(info);

        // The dictionary file keeps it for the next manager.
        CodecManager manager = new CodecManager(Dictionary);
        Assert.True(manager.ExistCodec(info));
        CodecInfoCollection list = manager.GetCodecInfoList("CustomData");
        Assert.Single(list);
        Assert.Equal("CustomVectorCodec", list[0].Name);
        Assert.Equal(DataType.Vector, list[0].DataType);
        Assert.Empty(manager.GetCodecInfoList("OtherData"));

        manager.UnregisterCodec(info);
        Assert.Empty(new CodecManager(Dictionary).GetAllCodecsInfo());
    }

    [Fact]
    public void Codec_ImportsItsFileIntoAPointLayer()
    {
        // 104's CustomData file (its stand-in's text: "epsg N", then "x y z intensity classification gpsTime r g b"),
        // geographic WGS 84, imported into UTM zone 31N by 129's point converter on the bridge's stand-in.
        string source = Path.Combine(folder, "points.custom"), dest = Path.Combine(folder, "points.lyr");
        File.WriteAllText(source, "epsg 4326\n3 45 100 7 2 0.5 10 20 30\n3 0 50 9 1 0.5 1 2 3\n");
        CodecInfo info = Info("CustomVectorCodec", DataType.Vector, true, false);
        new CodecManager(Dictionary).RegisterCodec(info);
        using (ConvertProcessor processor = new ConvertProcessor())
        {
            processor.Init(info);
            processor.ImportData(source, dest, new ImportParameters { EPSGCode = 32631, BuildPyramid = false });
            Assert.Throws<IsdCodecApiException>(() => processor.ImportData(source + ".missing", dest + "2", null));
        }
        using (LayerNet layer = new LayerNet())
        {
            Assert.True(layer.Open(dest));
            Assert.Equal(2ul, layer.CountObjects);
            Assert.Equal("WGS 84 / UTM zone 31N", layer.Projection.Name);
            Assert.Equal(500000.0, layer.Extent.left, 3);
            Assert.Equal(4982950.4, layer.Extent.top, 0);
            Assert.Equal(50.0, layer.Extent.zMin);
        }
    }

    // A point codec that only writes: it keeps the points the export hands it.
    public class PointSink : IVectorCodec, IVectorExporter
    {
        public static readonly System.Collections.Generic.List<Point> Points = new System.Collections.Generic.List<Point>();
        public string Name { get { return "PointSink"; } }
        public string FormatType { get { return "CustomData"; } }
        public IVectorImporter Importer { get { return null; } }
        public IVectorExporter Exporter { get { return this; } }
        public bool Open(string path) { Points.Clear(); return true; }
        public void Close() { }
        public void Dispose() { }
        public bool SetDataInfo(PriveRo.IsdCodecAPI.Common.DataInfo dataInfo) { return true; }
        public bool AddPoint(Point point) { Points.Add(point); return true; }
    }

    [Fact]
    public void Codec_ExportsThePointAttributesItImported()
    {
        // Imported by 104's codec, the layer keeps the attributes as AddAttributesDescription declares them; the export reads them back.
        string source = Path.Combine(folder, "points.custom"), layerPath = Path.Combine(folder, "points.lyr");
        File.WriteAllText(source, "epsg 4326\n3 45 100 7 2 0.5 10 20 30\n");
        CodecInfo importer = Info("CustomVectorCodec", DataType.Vector, true, false);
        CodecInfo exporter = new CodecInfo("PointSink", "CustomData", typeof(PointSink).Assembly.Location, DataType.Vector, false, true);
        new CodecManager(Dictionary).RegisterCodec(importer);
        new CodecManager(Dictionary).RegisterCodec(exporter);
        using (ConvertProcessor processor = new ConvertProcessor())
        {
            processor.Init(importer);
            processor.ImportData(source, layerPath, new ImportParameters { EPSGCode = 4326, BuildPyramid = false });
        }
        using (ConvertProcessor processor = new ConvertProcessor())
        {
            processor.Init(exporter);
            processor.ExportData(layerPath, Path.Combine(folder, "points.out"), null);
        }
        Point point = Assert.Single(PointSink.Points);
        Assert.Equal(new[] { 7.0, 2, 0.5, 10, 20, 30 }, new double[] { point.Intensity, point.Classification, point.GPSTime, point.Red, point.Green, point.Blue });
    }

    // A float raster codec (registered by path, as 104 is): a 2 x 1 grid of 10 m cells in UTM zone 31N (EPSG 32631).
    public class GridCodec : IRasterCodec<float>, IRasterImporter<float>
    {
        bool read;
        public string Name { get { return "GridCodec"; } }
        public string FormatType { get { return "GridData"; } }
        public IRasterImporter<float> Importer { get { return this; } }
        public IRasterExporter<float> Exporter { get { return null; } }
        public bool Open(string path) { return true; }
        public void Close() { }
        public void Dispose() { }
        public PriveRo.IsdCodecAPI.Common.DataInfo GetDataInfo()
        {
            return new RasterDataInfo<float>(new Extent(500000, 0, 500020, 10), 2, 1, -9999f, new RasterDataOrganization(RasterDataStorage.Row, RasterDataOrientation.LowToHigh, RasterDataOrientation.LowToHigh), 32631);
        }
        public float[] GetFirstData() { read = false; return GetNextdata(); }
        public float[] GetNextdata() { if (read) return null; read = true; return new[] { 1f, 2f }; }
    }

    [Fact]
    public void RasterCodec_ImportsIntoItsOwnSystem()
    {
        // 129's raster converter on the bridge's stand-in: the same system on both sides is no reprojection
        CodecInfo info = new CodecInfo("GridCodec", "GridData", typeof(GridCodec).Assembly.Location, DataType.Raster, true, false);
        new CodecManager(Dictionary).RegisterCodec(info);
        string dest = Path.Combine(folder, "grid.lyr");
        using (ConvertProcessor processor = new ConvertProcessor())
        {
            processor.Init(info);
            processor.ImportData("grid.dat", dest, new ImportParameters { EPSGCode = 32631, BuildPyramid = false });
        }
        using (LayerNet layer = new LayerNet())
        {
            Assert.True(layer.Open(dest));
            Assert.Equal(2f, layer.GetRasterAttributeValue(new LocatorNet(500015, 5), false));
        }
    }

    [Fact]
    public void IncorrectCodecs_AreRefusedAndNotWritten()
    {
        CodecManager manager = new CodecManager(Dictionary);
        // No exporter behind a codec declared exportable; a vector codec registered as raster; a name the assembly lacks.
        Assert.Equal("The codec is incorrect", Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("CustomVectorCodec", DataType.Vector, false, true))).Message);
        Assert.Equal("The codec is incorrect", Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("CustomVectorCodec", DataType.Raster, false, false))).Message);
        Assert.Equal("The codec assembly specified does not contain corresponding codec",
            Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("OtherCodec", DataType.Vector, false, false))).Message);

        // A codec is registered once.
        CodecInfo info = Info("CustomVectorCodec", DataType.Vector, false, false);
        manager.RegisterCodec(info);
        Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(info));
        Assert.Single(new CodecManager(Dictionary).GetAllCodecsInfo());
    }
}
