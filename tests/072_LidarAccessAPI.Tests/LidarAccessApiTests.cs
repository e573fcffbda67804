using System;
using System.Collections.Generic;
using System.IO;
using PriveRo.LidarAccessAPI.Core;
using PriveRo.LidarAccessAPI.ImportExport;
using PriveRo.LidarAccessAPI.LidarGridGenerator;
using PriveRo.LidarAccessAPI.Merge;
using PriveRo.Syvotro.Common;
using Xunit;

public class LidarAccessApiTests
{
    private static string TempFile(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void LasImportHandsItsDefaultsToTheImporterAndRecognisesLasFiles()
    {
        byte[] header = new byte[227];
        System.Text.Encoding.ASCII.GetBytes("LASF").CopyTo(header, 0);
        header[24] = 1; header[25] = 2;
        BitConverter.GetBytes((ushort)227).CopyTo(header, 94);
        BitConverter.GetBytes(5u).CopyTo(header, 107);
        string las = Path.GetTempFileName();
        File.WriteAllBytes(las, header);
        using (ImportLAS import = new ImportLAS())
        {
            Assert.True(import.CanConvertFile(las));
            ulong size = 0;
            Assert.True(import.CheckFreeDiskSpace(las, las + ".lyr", ref size));
            Assert.True(size > 0);
        }
    }

    [Fact]
    public void AsciiPointFileIsCheckedAndSized()
    {
        string file = TempFile("20.5 45.1 101.2 10 20 30\n20.6 45.2 101.9 11 21 31\n");
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.CanConvertFile(file));
            ulong size = 0;
            Assert.True(import.CheckFreeDiskSpace(file, file + ".lyr", ref size));
            Assert.True(size > 0);
        }
    }

    [Fact]
    public void OutputEpsgCodeIsMappedThroughTheEpsgTable()
    {
        using (ExportASCII export = new ExportASCII())
        {
            // a code the table lacks is refused
            export.OutputEPSGCode = 1;
            LidarAccessException e = Assert.Throws<LidarAccessException>(() => export.CanConvertFile("a.lyr"));
            Assert.Equal("Function ConvertToSYVOTRO returns false", e.InnerException.Message);
            // a mapped code (UTM 31N) gets its system and goes on to the source file
            export.OutputEPSGCode = 32631;
            Assert.Throws<ACFileNotFoundException>(() => export.CanConvertFile("a.lyr"));
        }
    }

    [Fact]
    public void VectorMergeNeedsTheSourcesSpace()
    {
        string a = TempFile(new string('a', 300));
        string b = TempFile(new string('b', 200));
        using (VectorMerger merger = new VectorMerger())
        {
            ulong size = 0;
            Assert.True(merger.CheckFreeDiskSpace(new List<string> { a, b }, a + ".lyr", new VectorMergeParameters(), ref size));
            Assert.Equal(500ul, size);
            Assert.Throws<ACFileNotFoundException>(() => merger.CheckFreeDiskSpace(new List<string> { a + ".missing" }, a, new VectorMergeParameters(), ref size));
        }
    }

    [Fact]
    public void GridGenerationRefusesAMissingSource()
    {
        LidarGridGenerator generator = new LidarGridGenerator();
        Assert.Throws<ACFileNotFoundException>(() => generator.CheckSourceFiles(new List<string> { Path.Combine(Path.GetTempPath(), "no_such.lyr") }, null));
    }
}
