using System;
using System.Collections.Generic;
using System.IO;
using PriveRo.LidarAccessAPI.Core;
using PriveRo.LidarAccessAPI.ImportExport;
using PriveRo.LidarAccessAPI.LidarGridGenerator;
using PriveRo.LidarAccessAPI.Merge;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.SdeBridge;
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

    // A LAS 1.2 file of point format 0 (20-byte records), scale 0.01, with the given X, Y, Z and intensities.
    private static string LasFile(double[,] points)
    {
        int count = points.GetLength(0);
        byte[] data = new byte[227 + 20 * count];
        System.Text.Encoding.ASCII.GetBytes("LASF").CopyTo(data, 0);
        data[24] = 1; data[25] = 2;
        BitConverter.GetBytes((ushort)227).CopyTo(data, 94);
        BitConverter.GetBytes(227u).CopyTo(data, 96);
        BitConverter.GetBytes((ushort)20).CopyTo(data, 105);
        BitConverter.GetBytes((uint)count).CopyTo(data, 107);
        for (int i = 0; i < 3; i++)
            BitConverter.GetBytes(0.01).CopyTo(data, 131 + 8 * i);
        double[] min = { double.MaxValue, double.MaxValue, double.MaxValue }, max = { double.MinValue, double.MinValue, double.MinValue };
        for (int p = 0; p < count; p++)
        {
            for (int i = 0; i < 3; i++)
            {
                BitConverter.GetBytes((int)Math.Round(points[p, i] * 100)).CopyTo(data, 227 + 20 * p + 4 * i);
                min[i] = Math.Min(min[i], points[p, i]);
                max[i] = Math.Max(max[i], points[p, i]);
            }
            BitConverter.GetBytes((ushort)points[p, 3]).CopyTo(data, 227 + 20 * p + 12);
        }
        for (int i = 0; i < 3; i++)
        {
            BitConverter.GetBytes(max[i]).CopyTo(data, 179 + 16 * i);
            BitConverter.GetBytes(min[i]).CopyTo(data, 187 + 16 * i);
        }
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, data);
        return path;
    }

    // The points of a point layer file of the native stand-ins' layer store: x, y, z after "points N", then each
    // point's value after "values N".
    private static double[,] LayerPoints(string path)
    {
        string[] lines = File.ReadAllLines(path);
        Assert.Equal("SYVOTRO-STANDIN-LAYER 1", lines[0]);
        int start = Array.FindIndex(lines, l => l.StartsWith("points ")) + 1;
        int count = int.Parse(lines[start - 1].Substring(7));
        double[,] points = new double[count, 4];
        for (int p = 0; p < count; p++)
        {
            string[] xyz = lines[start + p].Split(' ');
            for (int i = 0; i < 3; i++)
                points[p, i] = double.Parse(xyz[i], System.Globalization.CultureInfo.InvariantCulture);
            points[p, 3] = double.Parse(lines[start + count + 1 + p], System.Globalization.CultureInfo.InvariantCulture);
        }
        return points;
    }

    [Fact]
    public void LasImportGivesAPointLayerOfTheFilesPoints()
    {
        string las = LasFile(new double[,] { { 10.5, 20.25, 101.5, 7 }, { 11, 21, 102, 9 }, { 12.75, 19.5, 99.25, 300 } });
        string layer = las + ".lyr";
        using (ImportLAS import = new ImportLAS())
        {
            Assert.True(import.ConvertFile(las, layer));
        }
        double[,] points = LayerPoints(layer);
        Assert.Equal(3, points.GetLength(0));
        Assert.Equal(new double[] { 12.75, 19.5, 99.25, 300 }, new[] { points[2, 0], points[2, 1], points[2, 2], points[2, 3] });

        CoorSys coorSys = null;
        Projection projection = null;
        Assert.False(ImportLAS.GetDataProjection(las, ref coorSys, ref projection));
        Assert.Throws<ACFileNotFoundException>(() => ImportLAS.GetDataProjection(las + ".missing", ref coorSys, ref projection));
    }

    [Fact]
    public void AsciiImportGivesAPointLayerOfTheFilesRows()
    {
        string file = TempFile("X Y Z\n20.5 45.1 101.2 10 20 30\n20.6 45.2 101.9 11 21 31\n21.5 44.0 99.5 12 22 32\n");
        string layer = file + ".lyr";
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(file, layer));
        }
        double[,] points = LayerPoints(layer);
        Assert.Equal(3, points.GetLength(0));
        Assert.Equal(new double[] { 21.5, 44.0, 99.5 }, new[] { points[2, 0], points[2, 1], points[2, 2] });
    }

    [Fact]
    public void VectorMergeGivesOneLayerWithBothPointSets()
    {
        string a = TempFile("1 2 3\n4 5 6\n"), b = TempFile("7 8 9\n");
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(a, a + ".lyr"));
            Assert.True(import.ConvertFile(b, b + ".lyr"));
        }
        string merged = a + ".merged.lyr";
        using (VectorMerger merger = new VectorMerger())
        {
            Assert.True(merger.MergeFiles(new List<string> { a + ".lyr", b + ".lyr" }, merged, null));
        }
        double[,] points = LayerPoints(merged);
        Assert.Equal(3, points.GetLength(0));
        double[] x = { points[0, 0], points[1, 0], points[2, 0] };
        Array.Sort(x);
        Assert.Equal(new double[] { 1, 4, 7 }, x);
    }

    [Fact]
    public void VectorMergeCheckTakesPointLayersButNotAGrid()
    {
        string a = TempFile("1 2 3\n4 5 6\n"), b = TempFile("7 8 9\n");
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(a, a + ".lyr"));
            Assert.True(import.ConvertFile(b, b + ".lyr"));
        }
        using (VectorMerger merger = new VectorMerger())
        {
            Assert.True(merger.CheckMergeFiles(new List<string> { a + ".lyr", b + ".lyr" }, new VectorMergeParameters()));
            Assert.False(merger.CheckMergeFiles(new List<string> { a + ".lyr", GridOfPlane(1) }, new VectorMergeParameters()));
        }
    }

    // The cells of a grid file of the layer store, top row first, with its size and no-data value.
    private static float[,] LayerGrid(string path, out float noData)
    {
        using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
        {
            Assert.Equal("SLYR", new string(reader.ReadChars(4)));
            Assert.Equal(2, reader.ReadInt32());
            int cols = reader.ReadInt32(), rows = reader.ReadInt32();
            reader.ReadBytes(24);
            noData = reader.ReadSingle();
            float[,] cells = new float[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    cells[r, c] = reader.ReadSingle();
            return cells;
        }
    }

    [Fact]
    public void GridGenerationGridsThePointsAndFillsTheGap()
    {
        // points at whole coordinates 0..10 with Z = X + Y, none in the square 4..6
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int x = 0; x <= 10; x++)
            for (int y = 0; y <= 10; y++)
                if (x < 4 || x > 6 || y < 4 || y > 6)
                    text.AppendFormat("{0} {1} {2}\n", x, y, x + y);
        string file = TempFile(text.ToString()), layer = file + ".lyr", grid = file + ".grd";
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(file, layer));
        }
        GenerateParameters parameters = new GenerateParameters { Radius = 0.8f, CellSize = 1f, FillGaps = true, GapRadius = 3f, InterpolationMode = InterpolationMode.SquareDistance };
        float noData;
        using (LidarGridGenerator generator = new LidarGridGenerator())
        {
            // the defaults: the mean point spacing (the extent's area over the 112 points) as cell size, twice that as radius
            GenerateParameters defaults = generator.GetDefaultParameters(layer);
            Assert.Equal((float)Math.Sqrt(100.0 / 112), defaults.CellSize);
            Assert.Equal(2 * defaults.CellSize, defaults.Radius);
            Assert.True(generator.Generate(layer, grid, parameters));
            parameters.FillGaps = false;
            Assert.True(generator.Generate(layer, grid + ".gap", parameters));
        }
        float[,] unfilled = LayerGrid(grid + ".gap", out noData);
        Assert.Equal(noData, unfilled[4, 4]);
        float[,] cells = LayerGrid(grid, out noData);
        Assert.Equal(10, cells.GetLength(0));
        Assert.Equal(10, cells.GetLength(1));
        // a cell's value is the mean of its four corner points: its centre's X + Y (row 0 is the top)
        Assert.Equal(0.5f + 9.5f, cells[0, 0]);
        Assert.Equal(9.5f + 0.5f, cells[9, 9]);
        // the cells of the gap (centres 4.5 and 5.5) are filled from their neighbours
        for (int r = 4; r <= 5; r++)
            for (int c = 4; c <= 5; c++)
                Assert.InRange(cells[r, c], 8f, 12f);
    }

    // A grid layer from points at whole coordinates 0..size with Z = X + Y, gridded at cell size 1.
    private static string GridOfPlane(int size)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int x = 0; x <= size; x++)
            for (int y = 0; y <= size; y++)
                text.AppendFormat("{0} {1} {2}\n", x, y, x + y);
        string file = TempFile(text.ToString());
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(file, file + ".lyr"));
        }
        using (LidarGridGenerator generator = new LidarGridGenerator())
        {
            Assert.True(generator.Generate(file + ".lyr", file + ".grd", new GenerateParameters { Radius = 0.8f, CellSize = 1f, FillGaps = false, InterpolationMode = InterpolationMode.SquareDistance }));
        }
        return file + ".grd";
    }

    [Fact]
    public void RasterLayerReadsTheGridValues()
    {
        using (RasterLayer layer = new RasterLayer())
        {
            Assert.True(layer.Open(GridOfPlane(4)));
            Assert.Equal(RasterType.AttributeFloat, layer.RasterType);
            Assert.Equal(1.0, layer.GetCellSizeOnJagge(0));
            float value = 0;
            // the cell 1..2 x 2..3 holds its centre's X + Y; interpolated, the plane's own X + Y
            Assert.True(layer.GetRasterFloatAttributeValue(1.2, 2.7, false, ref value));
            Assert.Equal(4f, value);
            Assert.True(layer.GetRasterFloatAttributeValue(1.2, 2.7, true, ref value));
            Assert.Equal(3.9f, value, 5);
            Assert.False(layer.GetRasterFloatAttributeValue(5.5, 1, false, ref value));
        }
    }

    [Fact]
    public void VectorLayerSelectionsTagsAndDrawingEndWithNoResult()
    {
        string file = TempFile("0 0 1\n4 0 2\n4 2 3\n0 2 4\n");
        using (ImportASCII import = new ImportASCII())
        {
            Assert.True(import.ConvertFile(file, file + ".lyr"));
        }
        using (VectorLayer layer = new VectorLayer())
        {
            Assert.True(layer.Open(file + ".lyr"));
            // the mean point spacing: the extent's area over the points
            Assert.Equal(Math.Sqrt(8.0 / 4), layer.GetCellSizeOnJagge(0), 10);
            // the engine calls back into the selection and drawing objects: the stand-in selects, tags and draws nothing
            Assert.Empty(layer.GetObjects(new CircleSelection(1, 0, 0)));
            Assert.False(layer.MakeNewFile(new CircleSelection(1, 0, 0), file + ".sel"));
            Assert.Equal(Guid.Empty, layer.TagObjects(new CircleSelection(1, 0, 0), "corner"));
            Assert.False(layer.ExistTaggedObjects());
            Assert.Empty(layer.GetAllTaggedObjectsIDList());
            Assert.Equal(0u, layer.GetNumberJagge(null, 100, 100));
            Assert.Null(layer.GetObjectsForDraw(new DrawParameters()));
        }
    }

    [Fact]
    public void TiffExportWritesAnImageOfTheGrid()
    {
        string grid = GridOfPlane(4), tif = grid + ".tif";
        Assert.Equal(LayerType.Raster, LidarLayer.GetLayerType(grid));
        using (ExportTIFF export = new ExportTIFF())
        {
            Assert.True(export.CanConvertFile(grid));
            Assert.True(export.ConvertFile(grid, tif));
        }
        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(tif))
        {
            Assert.Equal(4, image.Width);
            Assert.Equal(4, image.Height);
            // the cells' range as a grey ramp: 1 (bottom left) black, 7 (top right) white, 4 (top left) in between
            Assert.Equal(0, image.GetPixel(0, 3).R);
            Assert.Equal(255, image.GetPixel(3, 0).G);
            Assert.Equal(128, image.GetPixel(0, 0).B);
        }
        Assert.Throws<ACFileNotFoundException>(() => new ExportTIFF().ConvertFile(grid + ".missing", tif));
    }

    [Fact]
    public void EsriGridImportAndExportCarryTheCells()
    {
        string asc = TempFile("ncols 3\nnrows 2\nxllcenter 100.5\nyllcenter 200.5\ncellsize 1\nNODATA_value -1\n1.5 2 3\n4 -1 6.25\n");
        string grid = asc + ".grd", back = asc + ".back.asc";
        using (ImportESRI import = new ImportESRI())
        {
            Assert.True(import.CanConvertFile(asc));
            Assert.True(import.ConvertFile(asc, grid));
        }
        using (ExportESRIAsc export = new ExportESRIAsc())
        {
            Assert.True(export.CanConvertFile(grid));
            Assert.True(export.ConvertFile(grid, back));
        }
        Assert.Equal(new[] { "ncols 3", "nrows 2", "xllcorner 100", "yllcorner 200", "cellsize 1", "NODATA_value -1", "1.5 2 3", "4 -1 6.25" },
            File.ReadAllLines(back));
        Assert.Throws<ACFileNotFoundException>(() => new ImportESRI().ConvertFile(asc + ".missing", grid));
    }

    [Fact]
    public void LasExportWritesTheLayersPointsBackAsLas()
    {
        string las = LasFile(new double[,] { { 10.5, 20.25, 101.5, 7 }, { 11, 21, 102, 9 }, { 12.75, 19.5, 99.25, 300 } });
        string layer = las + ".lyr", exported = las + ".out.las";
        using (ImportLAS import = new ImportLAS())
        {
            Assert.True(import.ConvertFile(las, layer));
        }
        using (ExportLAS export = new ExportLAS())
        {
            Assert.True(export.CanConvertFile(layer));
            Assert.True(export.ConvertFile(layer, exported));
        }
        using (ImportLAS import = new ImportLAS())
        {
            Assert.True(import.ConvertFile(exported, exported + ".lyr"));
        }
        double[,] points = LayerPoints(exported + ".lyr");
        Assert.Equal(3, points.GetLength(0));
        Assert.Equal(11.0, points[1, 0], 6);
        Assert.Equal(19.5, points[2, 1], 6);
        Assert.Equal(99.25, points[2, 2], 6);
        Assert.Equal(300.0, points[2, 3]);
    }

    [Fact]
    public void DelimitedExportWritesALineAPoint()
    {
        string las = LasFile(new double[,] { { 10.5, 20.25, 101.5, 7 }, { 12.75, 19.5, 99.25, 300 } });
        string layer = las + ".lyr", text = las + ".txt";
        using (ImportLAS import = new ImportLAS())
        {
            Assert.True(import.ConvertFile(las, layer));
        }
        using (ExportASCII export = new ExportASCII(ExportASCIITypeRecord.XYZIRGB))
        {
            Assert.True(export.ConvertFile(layer, text));
        }
        Assert.Equal(new[] { "10.5 20.25 101.5 7 0 0 0", "12.75 19.5 99.25 300 0 0 0" }, File.ReadAllLines(text));
    }

    [Fact]
    public void TiffImportReadsTheImageWhereItsWorldFilePlacesIt()
    {
        string grid = GridOfPlane(3), tif = grid + ".tif", back = grid + ".back.asc";
        using (ExportTIFF export = new ExportTIFF(AttributeType.Bits32))
        {
            Assert.True(export.ConvertFile(grid, tif));
        }
        // pixels of 2 units, the upper-left pixel's centre at 501, 1005
        File.WriteAllLines(grid + ".tfw", new[] { "2", "0", "0", "-2", "501", "1005" });
        using (ImportTIFF import = new ImportTIFF())
        {
            Assert.True(import.CanConvertFile(tif));
            Assert.True(import.ConvertFile(tif, tif + ".grd"));
        }
        using (ExportESRIAsc export = new ExportESRIAsc())
        {
            Assert.True(export.ConvertFile(tif + ".grd", back));
        }
        string[] lines = File.ReadAllLines(back);
        Assert.Equal(new[] { "ncols 3", "nrows 3", "xllcorner 500", "yllcorner 1000", "cellsize 2" }, new ArraySegment<string>(lines, 0, 5));
        Assert.Equal(new[] { "3 4 5", "2 3 4", "1 2 3" }, new ArraySegment<string>(lines, 6, 3));
    }

    [Fact]
    public void UsgsDemImportGridsItsProfiles()
    {
        // record A: X, Y, Z resolution 10, 10, 0.5 and 1 row of 3 profiles; then the records B (elevation -32767: void)
        char[] a = new string(' ', 1024).ToCharArray();
        string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,12:F6}{1,12:F6}{2,12:F6}{3,6}{4,6}", 10.0, 10.0, 0.5, 1, 3).CopyTo(0, a, 828, 48);
        string dem = TempFile(new string(a)
            + " 1 1 2 1 1000.0D+00 5000.0D+00 100.0 101.0 102.0 2 4"
            + " 1 2 2 1 1010.0D+00 5000.0D+00 100.0 103.0 103.0 -32767 6"
            + " 1 3 1 1 1020.0D+00 5010.0D+00 100.0 104.0 104.0 8\n");
        string grid = dem + ".grd", back = dem + ".asc";
        using (ImportUSGS import = new ImportUSGS())
        {
            Assert.True(import.CanConvertFile(dem));
            Assert.True(import.ConvertFile(dem, grid));
        }
        using (ExportESRIAsc export = new ExportESRIAsc())
        {
            Assert.True(export.ConvertFile(grid, back));
        }
        Assert.Equal(new[] { "ncols 3", "nrows 2", "xllcorner 995", "yllcorner 4995", "cellsize 10", "NODATA_value -32767", "102 103 104", "101 -32767 -32767" },
            File.ReadAllLines(back));
    }

    // An ISO 8211 file: its description record (each field: tag, labels, formats), then a record a row of fields
    // (tag, then the subfields' text, each ended by the unit terminator, or raw bytes). With reuse, the first data
    // record's leader is "R" and the records after it are their field area only.
    private static void Iso8211(string path, string[][] fields, bool reuse, params object[][] records)
    {
        List<byte> file = new List<byte>();
        int written = 0;
        Action<char, List<KeyValuePair<string, byte[]>>> record = (id, content) =>
        {
            string directory = "";
            List<byte> area = new List<byte>();
            foreach (KeyValuePair<string, byte[]> field in content)
            {
                directory += field.Key + (field.Value.Length + 1).ToString("D3") + area.Count.ToString("D4");
                area.AddRange(field.Value);
                area.Add(0x1e);
            }
            int start = 24 + directory.Length + 1;
            if (written++ < 2 || !reuse)
                file.AddRange(System.Text.Encoding.ASCII.GetBytes((start + area.Count).ToString("D5") + "3" + id + "E1 06" + start.ToString("D5") + " ! 3404" + directory + "\x1e"));
            file.AddRange(area);
        };
        List<KeyValuePair<string, byte[]>> description = new List<KeyValuePair<string, byte[]>>();
        foreach (string[] f in fields)
            description.Add(new KeyValuePair<string, byte[]>(f[0], System.Text.Encoding.ASCII.GetBytes("1600;&" + f[0] + "\x1f" + f[1] + "\x1f" + f[2])));
        record('L', description);
        foreach (object[] r in records)
        {
            List<KeyValuePair<string, byte[]>> content = new List<KeyValuePair<string, byte[]>>();
            for (int i = 0; i < r.Length; i += 2)
                content.Add(new KeyValuePair<string, byte[]>((string)r[i], r[i + 1] as byte[] ?? System.Text.Encoding.ASCII.GetBytes(string.Join("\x1f", (string[])r[i + 1]) + "\x1f")));
            record(reuse ? 'R' : 'D', content);
        }
        File.WriteAllBytes(path, file.ToArray());
    }

    [Fact]
    public void SdtsRasterImportReadsItsCellModule()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        string[] catd = { "CATD", "MODN!RCID!NAME!TYPE!FILE", "(A,I,3A)" };
        Iso8211(Path.Combine(folder, "TESTCATD.DDF"), new[] { catd }, false,
            new object[] { "CATD", new[] { "CATD", "1", "IREF", "Internal Spatial Reference", "TESTIREF.DDF" } },
            new object[] { "CATD", new[] { "CATD", "2", "LDEF", "Layer Definition", "TESTLDEF.DDF" } },
            new object[] { "CATD", new[] { "CATD", "3", "RSDF", "Raster Definition", "TESTRSDF.DDF" } },
            new object[] { "CATD", new[] { "CATD", "4", "CEL0", "Cell Values", "TESTCEL0.DDF" } });
        // internal coordinates scaled by 1 from 500000/4100000; cells of 30 units; the first cell's centre at 15/-15
        Iso8211(Path.Combine(folder, "TESTIREF.DDF"), new[] { new[] { "IREF", "MODN!RCID!SFAX!SFAY!XORG!YORG!XHRS!YHRS", "(A,I,6R)" } }, false,
            new object[] { "IREF", new[] { "IREF", "1", "1", "1", "500000", "4100000", "30", "30" } });
        Iso8211(Path.Combine(folder, "TESTLDEF.DDF"), new[] { new[] { "LDEF", "MODN!RCID!NROW!NCOL", "(A,I,2I)" } }, false,
            new object[] { "LDEF", new[] { "LDEF", "1", "2", "3" } });
        Iso8211(Path.Combine(folder, "TESTRSDF.DDF"), new[] { new[] { "RSDF", "MODN!RCID!INTR", "(A,I,A)" }, new[] { "SADR", "X!Y", "(2R)" } }, false,
            new object[] { "RSDF", new[] { "RSDF", "1", "CE" }, "SADR", new[] { "15", "-15" } });
        Iso8211(Path.Combine(folder, "TESTCEL0.DDF"), new[] { new[] { "CELL", "MODN!RCID!ROWI!COLI", "(A,I,2I)" }, new[] { "CVLS", "*ELEVATION", "(B(16))" } }, true,
            new object[] { "CELL", new[] { "CEL0", "1", "1", "1" }, "CVLS", new byte[] { 0, 10, 0, 20, 0x80, 0x01 } },
            new object[] { "CELL", new[] { "CEL0", "2", "2", "1" }, "CVLS", new byte[] { 0, 40, 0, 50, 0xFF, 0xFA } });
        string catalog = Path.Combine(folder, "TESTCATD.DDF"), grid = catalog + ".grd", back = catalog + ".asc";
        using (ImportSDTS import = new ImportSDTS())
        {
            Assert.True(import.CanConvertFile(catalog));
            Assert.True(import.ConvertFile(catalog, grid));
        }
        using (ExportESRIAsc export = new ExportESRIAsc())
        {
            Assert.True(export.ConvertFile(grid, back));
        }
        Assert.Equal(new[] { "ncols 3", "nrows 2", "xllcorner 500000", "yllcorner 4099940", "cellsize 30", "NODATA_value -32767", "10 20 -32767", "40 50 -6" },
            File.ReadAllLines(back));
    }
}
