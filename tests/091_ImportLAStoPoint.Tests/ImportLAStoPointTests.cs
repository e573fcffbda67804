using System;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;
using PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base;
using Xunit;

public class ImportLAStoPointTests
{
    // A LAS 1.2 public header (227 bytes) with the given point format, count and extent.
    private static string LasFile(byte format, uint count, double minX, double maxX, double minY, double maxY)
    {
        byte[] data = new byte[227];
        data[0] = (byte)'L'; data[1] = (byte)'A'; data[2] = (byte)'S'; data[3] = (byte)'F';
        data[24] = 1; data[25] = 2;
        BitConverter.GetBytes((ushort)227).CopyTo(data, 94);
        data[104] = format;
        BitConverter.GetBytes(count).CopyTo(data, 107);
        BitConverter.GetBytes(maxX).CopyTo(data, 179);
        BitConverter.GetBytes(minX).CopyTo(data, 187);
        BitConverter.GetBytes(maxY).CopyTo(data, 195);
        BitConverter.GetBytes(minY).CopyTo(data, 203);
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, data);
        return path;
    }

    // Integer X/Y (8 bytes), Z as integer (4), intensity original (2), classification dictionary (1),
    // GPS time float (4), RGB original (6), point source id short (2): 27 bytes a point.
    private static ConversionParameters Parameters()
    {
        ConversionParameters p = new ConversionParameters();
        p.CoordinateStorageParameters = new CoordinateStorageParametersNet(CoordinateStorageParametersNet.StorageType.Integer, 0.001, 0.001);
        p.ZAttributeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Integer, 0.001);
        p.IntensityAttributeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Original);
        p.ClassificationStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Dictionary);
        p.GpsTimeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Float);
        p.RgbStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Original);
        p.PointSourceIdStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Short);
        p.PackingParameters = new PackingParameters();
        return p;
    }

    [Fact]
    public void ConversionParametersAreCheckedAndSizeTheImport()
    {
        ACImportLAStoPointCore core = new ACImportLAStoPointCore();
        Assert.Throws<ArgumentException>(() => core.SetConversionParameters(null));
        string file = LasFile(1, 1000, 0, 10, 0, 10);
        ulong size = 0;
        Assert.Throws<InvalidOperationException>(() => core.CheckImportFileSize(file, file + ".lyr", new ImportLASParams(), ref size));

        core.SetConversionParameters(Parameters());
        Assert.True(core.CheckImportFileSize(file, file + ".lyr", new ImportLASParams(), ref size));
        Assert.Equal(27000ul, size);
        core.Dispose();
    }

    [Fact]
    public void OnlyLasFilesOfTheCoveredFormatsAreImported()
    {
        ACImportLAStoPointCore core = new ACImportLAStoPointCore();
        Assert.True(core.CanImportFile(LasFile(3, 5, 0, 10, 0, 10), new ImportLASParams()));
        Assert.False(core.CanImportFile(LasFile(6, 5, 0, 10, 0, 10), new ImportLASParams()));
        Assert.False(core.CanImportFile(LasFile(1, 0, 0, 10, 0, 10), new ImportLASParams()));

        // geographic control: a geographic system without projection needs longitude/latitude
        ImportLASParams geographic = new ImportLASParams { coorSys = new CoorSys() };
        Assert.False(core.CanImportFile(LasFile(1, 5, 500000, 500100, 0, 10), geographic));
        Assert.True(core.CanImportFile(LasFile(1, 5, 20, 21, 45, 46), geographic));

        string text = Path.GetTempFileName();
        File.WriteAllText(text, "1 2 3\n");
        Assert.False(core.CanImportFile(text, new ImportLASParams()));
        Assert.Throws<ACIncorrectFileFormatException>(() => { Projection p = null; CoorSys c = null; ACImportLAStoPointCore.GetProjectionFromFile(text, ref p, ref c); });
        Assert.Throws<ACFileNotFoundException>(() => core.CanImportFile(text + ".missing", new ImportLASParams()));
    }
}
