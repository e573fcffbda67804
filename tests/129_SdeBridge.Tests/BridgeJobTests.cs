using System;
using System.Collections.Generic;
using System.Drawing;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.StorageParameters;
using PriveRo.Syvotro.Core.SpatialAPI;
using Xunit;
using TypesEnum = PriveRo.Syvotro.Core.SdeBridge.SystemNet.TypesEnum;
using ObjectsNetEnum = PriveRo.Syvotro.Core.SdeBridge.SystemNet.ObjectsNetEnum;

// The bridge's managed jobs, run from their public calls; each stops before the lost native engine.
public unsafe class BridgeJobTests
{
    [Fact]
    public void Parser_TokenKindsSurviveTheNativeSymbolCodes()
    {
        foreach (ParserNet.TokenType token in Enum.GetValues(typeof(ParserNet.TokenType)))
        {
            Assert.Equal(token, ParserNet.getTokenTypeFromSymbolType(ParserNet.getSymbolTypeFromTokenType(token, false)));
            Assert.Equal(token, ParserNet.getTokenTypeFromSymbolType(ParserNet.getSymbolTypeFromTokenType(token, true)));
        }
        // Unary and binary plus are different native symbols of the same token.
        Assert.NotEqual(ParserNet.getSymbolTypeFromTokenType(ParserNet.TokenType.Plus, true),
                        ParserNet.getSymbolTypeFromTokenType(ParserNet.TokenType.Plus, false));
        Assert.Equal(ParserNet.TokenType.EOL, ParserNet.getTokenTypeFromSymbolType(-1));
    }

    class UnsetConvertor : BasePrjConvertor
    {
        public override bool ConvertToSYVOTRO() { return false; }
        public override bool ConvertFromSYVOTRO() { return false; }
    }

    [Fact]
    public void CoordinateSystems_UnitsAndCompatibilityCodes()
    {
        CoorSys geographic = new CoorSys { Type = 1, UnitAngle = Math.PI / 180 };
        Projection feet = new Projection { Type = 3, Unit = 0.3048 };
        Assert.Equal(0.3048, ReprojectionNet.UnitMeters(55.0, feet, geographic));
        Assert.Equal(1.0, ReprojectionNet.UnitMeters(55.0, feet, null));
        Assert.Equal(1.0, ReprojectionNet.UnitMeters(55.0, feet, new CoorSys { Type = -1 }));

        IntPtr layer = new IntPtr(1);
        Assert.Equal(30, ReprojectionNet.CompatibilityCoorSys(IntPtr.Zero, IntPtr.Zero));
        Assert.Equal(10, ReprojectionNet.CompatibilityCoorSys(IntPtr.Zero, layer));
        Assert.Equal(20, ReprojectionNet.CompatibilityCoorSys(layer, IntPtr.Zero));

        // A converter that has set no native system reports no managed one either.
        UnsetConvertor convertor = new UnsetConvertor();
        Assert.Null(convertor.MCoorSys);
        Assert.Null(convertor.MProjection);
    }

    [Fact]
    public void StorageParameters_AcceptTheirAttributeTypes()
    {
        XYIntegerStorageParameters xy = new XYIntegerStorageParameters(0.01, 0.02);
        Assert.Equal(CoordinatesStorageType.XYInteger, xy.StorageType);
        Assert.True(xy.Pack);
        Assert.Equal(0.02, xy.YStep);

        Assert.True(new AttributeDictionaryStorageParameters(new List<string> { "sand" }).IsSupportAttributeType(TypesEnum.TString));
        Assert.False(new AttributeDictionaryStorageParameters(null).IsSupportAttributeType(TypesEnum.TLong));
        Assert.True(new AttributeBitsetStorageParameters().IsSupportAttributeType(TypesEnum.TBoolean));
        Assert.False(new AttributeBitsetStorageParameters().IsSupportAttributeType(TypesEnum.TByte));
        Assert.True(new AttributePrincipalValueStorageParameters().IsSupportAttributeType(TypesEnum.TDateTime));
        Assert.False(new AttributePrincipalValueStorageParameters().IsSupportAttributeType(TypesEnum.TFloat));
        Assert.True(new AttributeFloatStorageParameters().IsSupportAttributeType(TypesEnum.TDouble));
        Assert.False(new AttributeFloatStorageParameters().IsSupportAttributeType(TypesEnum.TFloat));
        Assert.True(new AttributeIntegerStorageParameters(0, 0.5).IsSupportAttributeType(TypesEnum.TFloat));
        Assert.False(new AttributeIntegerStorageParameters(0, 0.5).IsSupportAttributeType(TypesEnum.TShort));
        Assert.True(new AttributeOriginalStorageParameters().IsSupportAttributeType(TypesEnum.TBitmap));
    }

    [Fact]
    public void Selections_CheckTheirParametersAndPoints()
    {
        Assert.True(new AttributeRangeSelection(PointLAS.Attribute.Attribute_Z, 1, 3).CheckParameters());
        Assert.False(new AttributeRangeSelection(PointLAS.Attribute.Attribute_Z, 5, 2).CheckParameters());

        // A point without attribute rings is rejected before its value is read.
        PointZAttrIndex point = new PointZAttrIndex();
        Assert.False(new AttributeRangeSelection().CheckPoint(&point));

        ProximitySelection nearest = new ProximitySelection(10, 20, 5);
        Assert.True(nearest.CheckParameters());
        Assert.True(nearest.CheckPoint(&point));
        Assert.Equal(20, nearest.Point.y);
    }

    [Fact]
    public void Statistics_ReportsSuccessOnlyWhenBothTheTaskAndTheCalculationSucceeded()
    {
        List<bool> reports = new List<bool>();
        StatisticsNet statistics = new StatisticsNet(7, "heights", null, success => reports.Add(success));
        statistics.InvokeCalculationFinishedCallback(true);
        statistics.CalculateSuccess = true;
        statistics.InvokeCalculationFinishedCallback(false);
        statistics.InvokeCalculationFinishedCallback(true);
        Assert.Equal(new[] { false, false, true }, reports);

        // With no layer attached there is nothing to run or stop.
        Assert.Equal(0.0, statistics.GetProgress());
        Assert.True(statistics.Terminate());
        statistics.Release();

        StatisticsNet.CalculateFieldParameters field = new StatisticsNet.CalculateFieldParameters(StatisticsNet.NonSemanticFieldID.NSF_AttributeZ);
        Assert.Equal(uint.MaxValue, field.Field);
    }

    [Fact]
    public void GradientTheme_BlendsIntoACopyAndChannelsFall()
    {
        // The upper inflection's style is black, the lower one's red 200: halfway between the starts red falls to 100.
        GradientThemeNet theme = new GradientThemeNet();
        theme.ThemeInflections.Add(new InflectionNet(20, 30, 0));
        theme.ThemeInflections.Add(new InflectionNet(10, 20, 1));
        theme.StylesNet.Add(new SymbolBNet(1, Color.Black, 0, 0, 2, Color.Black, Color.Black, 0, 5));
        theme.StylesNet.Add(new SymbolBNet(1, Color.FromArgb(200, 80, 0), 0, 0, 2, Color.FromArgb(200, 0, 0), Color.FromArgb(200, 0, 40), 0, 5));
        SymbolBNet blended = (SymbolBNet)theme.ParseValue(15);
        Assert.Equal(Color.FromArgb(100, 0, 20).ToArgb(), blended.BackGroundColor.ToArgb());
        Assert.Equal(Color.FromArgb(100, 0, 0).ToArgb(), blended.ForeGroundColor.ToArgb());
        Assert.Equal(Color.FromArgb(100, 40, 0).ToArgb(), blended.PenColor.ToArgb());
        Assert.NotSame(theme.StylesNet[0], blended);
        Assert.Equal(Color.Black.ToArgb(), ((SymbolBNet)theme.StylesNet[0]).BackGroundColor.ToArgb());
    }

    [Fact]
    public void Themes_BlendStylesBetweenInflections()
    {
        GradientNet ramp = new GradientNet(
            new List<InflectionDescNet> { new InflectionDescNet(0, 0, 0, 0, "low"), new InflectionDescNet(1, 255, 100, 0, "high") },
            new InflectionDescNet(-9999, 1, 2, 3, "no data"), "ramp", "", "", StyleNet.InterpolationEnum.Bilinear, StyleNet.InterpretationEnum.Attributive);
        Assert.Equal(Color.FromArgb(63, 25, 0), ramp.GetRGB(0.25f));
        Assert.Equal(Color.FromArgb(1, 2, 3), ramp.GetRGB(-9999f));
        Assert.Equal(Color.FromArgb(255, 100, 0), ramp.GetRGB(5f));

        // Inflection starts run downwards; a value between two starts blends their styles.
        GradientThemeNet theme = new GradientThemeNet();
        theme.ThemeInflections.Add(new InflectionNet(20, 30, 0));
        theme.ThemeInflections.Add(new InflectionNet(10, 20, 1));
        theme.StylesNet.Add(new SymbolBNet(1, Color.Black, 0, 0, 2, Color.FromArgb(200, 0, 0), Color.FromArgb(200, 0, 0), 0, 5));
        theme.StylesNet.Add(new SymbolBNet(1, Color.Black, 0, 0, 2, Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), 0, 5));
        SymbolBNet blended = (SymbolBNet)theme.ParseValue(15);
        Assert.Equal(100, blended.BackGroundColor.R);
        Assert.Same(theme.StylesNet[0], theme.ParseValue(35));

        ThematicMappingNet mapping = new ThematicMappingNet(3);
        List<MapDirectoryNet> directories = new List<MapDirectoryNet>
        {
            new MapDirectoryNet { MapDirectoryId = 1, MapDirectoryType = ObjectsNetEnum.PointZAttr, MinZAttr = -5, MaxZAttr = 40 },
            new MapDirectoryNet { MapDirectoryId = 2, MapDirectoryType = ObjectsNetEnum.Polygon }
        };
        mapping.SetCurrentThematicMappingInfo(IntPtr.Zero, directories, IntPtr.Zero, "/data/layer.sde");
        Assert.Equal(new[] { 1 }, mapping.GetMapDirectoriesForTM().ConvertAll(d => d.MapDirectoryId));
        double min = 0, max = 0;
        mapping.GetLayerMinMax(1, ref min, ref max);
        Assert.Equal(40, max);
        Assert.False(ThematicMappingNet.CheckMapDirectoryStyleCorrespondence((int)ObjectsNetEnum.PointZ, (int)ThematicMappingNet.DefaultStyleTypesNet.Line));
    }

    [Fact]
    public void Metadata_ReadsTheWestEdgeOfTheExtent()
    {
        double* box = stackalloc double[4];
        box[0] = 12;
        Assert.Equal("12", new MetadataProvider(IntPtr.Zero, new IntPtr(box), null).getWestBoundingCoordinate());
        Assert.Null(new MetadataProvider(IntPtr.Zero, IntPtr.Zero, null).getWestBoundingCoordinate());
    }

    [Fact]
    public void Generalization_NeedsPointDataEnoughVerticesAndAnArea()
    {
        GeneralizationNet.SetMinCountVerticesForPointGeneralization(100);
        Box2DNet extent = new Box2DNet(0, 0, 10, 5);
        Assert.True(GeneralizationNet.AllowPyramideBuilding(ObjectsNetEnum.PointZAttr, 100, extent));
        Assert.False(GeneralizationNet.AllowPyramideBuilding(ObjectsNetEnum.PointZAttr, 99, extent));
        Assert.False(GeneralizationNet.AllowPyramideBuilding(ObjectsNetEnum.Line, 1000, extent));
        Assert.False(GeneralizationNet.AllowPyramideBuilding(ObjectsNetEnum.PointZAttr, 1000, new Box2DNet(3, 0, 3, 5)));
    }

    // An exporter that keeps what the converter hands it.
    class KeptExporter : PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.IVectorExporter
    {
        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr.PointZAttrDataInfo Info;
        public List<PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.PointZAttr> Points = new List<PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.PointZAttr>();
        public bool Open(string path) { return true; }
        public void Close() { }
        public void Dispose() { }
        public bool SetDataInfo(PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo dataInfo)
        {
            Info = (PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr.PointZAttrDataInfo)dataInfo;
            return true;
        }
        public bool AddObject(object obj) { Points.Add((PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.PointZAttr)obj); return true; }
    }

    [Fact]
    public void IsdExport_HandsTheLayersPointsAndValuesToTheExporter()
    {
        string layer = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(layer, "SYVOTRO-STANDIN-LAYER 1\nclass 65536\ngeometry 73728\nlevels 1\nfield 2 class\nfield 4 intensity\n"
            + "points 2\n10 20 5 3 0.25\n12 18 7 4 0.5\n");
        PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory factory =
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory.CreateConverterFactory(ObjectsNetEnum.PointZAttr);
        KeptExporter exporter = new KeptExporter();
        factory.CreateConvertProcessor().ExportData(layer, layer + ".out", exporter, factory.CreateExportParameters());
        Assert.Equal(2ul, exporter.Info.CountObjects);
        Assert.Equal(new[] { 10.0, 18.0, 12.0, 20.0 }, new[] { exporter.Info.Extent.left, exporter.Info.Extent.bottom, exporter.Info.Extent.right, exporter.Info.Extent.top });
        Assert.Equal(7.0, exporter.Info.ZMax);
        Assert.Equal("intensity", exporter.Info.AttributesInfo[1].Name);
        Assert.Equal(2, exporter.Points.Count);
        Assert.Equal(12.0, exporter.Points[1].Location.x);
        Assert.Equal(new object[] { 4, 0.5 }, exporter.Points[1].Attributes.ToArray());
    }

    // A raster exporter that asks for rows, bottom row first, left to right, and keeps them.
    class KeptRasterExporter : PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.IRasterExporter
    {
        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo Info;
        public List<object[]> Lines = new List<object[]>();
        public bool Open(string path) { return true; }
        public void Close() { }
        public void Dispose() { }
        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization GetDataOrganization()
        {
            return new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization
            {
                DataStorage = PriveRo.IsdCodecAPI.Common.RasterDataStorage.Row,
                RowOrientation = PriveRo.IsdCodecAPI.Common.RasterDataOrientation.LowToHigh,
                ColumnOrientation = PriveRo.IsdCodecAPI.Common.RasterDataOrientation.LowToHigh
            };
        }
        public bool SetDataInfo(PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo dataInfo)
        {
            Info = (PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo)dataInfo;
            return true;
        }
        public bool AddData(object[] values) { Lines.Add(values); return true; }
    }

    [Fact]
    public void IsdExport_HandsAGridsLinesToTheRasterExporter()
    {
        // a grid of the native stand-ins' layer store: 3 x 2 cells of 10 from (100, 200), top row first
        string grid = System.IO.Path.GetTempFileName();
        using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(grid)))
        {
            writer.Write(System.Text.Encoding.ASCII.GetBytes("SLYR"));
            writer.Write(2); writer.Write(3); writer.Write(2);
            writer.Write(100.0); writer.Write(200.0); writer.Write(10.0); writer.Write(-9999f);
            foreach (float value in new[] { 1f, 2f, 3f, 4f, -9999f, 6f })
                writer.Write(value);
        }
        PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory factory =
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory.CreateConverterFactory(ObjectsNetEnum.AttributeFloat);
        KeptRasterExporter exporter = new KeptRasterExporter();
        factory.CreateConvertProcessor().ExportData(grid, grid + ".out", exporter, factory.CreateExportParameters());
        Assert.Equal(3u, exporter.Info.Width);
        Assert.Equal(2u, exporter.Info.Height);
        Assert.Equal(-9999f, exporter.Info.NoValue);
        Assert.Equal(new[] { 100.0, 200.0, 130.0, 220.0 }, new[] { exporter.Info.Extent.left, exporter.Info.Extent.bottom, exporter.Info.Extent.right, exporter.Info.Extent.top });
        Assert.Equal(new object[] { 4f, -9999f, 6f }, exporter.Lines[0]);
        Assert.Equal(new object[] { 1f, 2f, 3f }, exporter.Lines[1]);
    }

    // A raster reader of a 3 x 2 grid of 10 from (100, 200): rows, top row first, left to right, a row a block.
    class GridReader : PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.IRasterImporter
    {
        readonly object[][] rows = { new object[] { 1f, 2f, 3f }, new object[] { 4f, -9999f, 6f } };
        int next;
        public bool Open(string path) { return true; }
        public void Close() { }
        public void Dispose() { }
        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo GetDataInfo()
        {
            return new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo
            {
                DataType = ObjectsNetEnum.AttributeFloat, Extent = new Box2DNet(100, 200, 130, 220), Width = 3, Height = 2, NoValue = -9999f,
                DataOrganization = new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization { ColumnOrientation = PriveRo.IsdCodecAPI.Common.RasterDataOrientation.LowToHigh }
            };
        }
        public object[] GetFirstData() { next = 0; return GetNextData(); }
        public object[] GetNextData() { return next < rows.Length ? rows[next++] : null; }
    }

    [Fact]
    public void IsdImport_MakesAGridOfTheRasterReadersCellsAtItsExtent()
    {
        string grid = System.IO.Path.GetTempFileName();
        PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory factory =
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ConverterFactory.CreateConverterFactory(ObjectsNetEnum.AttributeFloat);
        factory.CreateConvertProcessor().ImportData("grid", grid, new GridReader(), factory.CreateImportParameters());

        // read back, bottom row first
        KeptRasterExporter exporter = new KeptRasterExporter();
        factory.CreateConvertProcessor().ExportData(grid, grid + ".out", exporter, factory.CreateExportParameters());
        Assert.Equal(new[] { 100.0, 200.0, 130.0, 220.0 }, new[] { exporter.Info.Extent.left, exporter.Info.Extent.bottom, exporter.Info.Extent.right, exporter.Info.Extent.top });
        Assert.Equal(-9999f, exporter.Info.NoValue);
        Assert.Equal(new object[] { 4f, -9999f, 6f }, exporter.Lines[0]);
        Assert.Equal(new object[] { 1f, 2f, 3f }, exporter.Lines[1]);
    }

    [Fact]
    public void GradientTheme_LetterSwitchesAtTheBandsMidpoint()
    {
        GradientThemeNet theme = new GradientThemeNet();
        theme.ThemeInflections.Add(new InflectionNet(110, 120, 0));
        theme.ThemeInflections.Add(new InflectionNet(100, 110, 1));
        theme.StylesNet.Add(new SymbolBNet(1, Color.Black, 0, 0, 2, Color.Black, Color.Black, 7, 5));
        theme.StylesNet.Add(new SymbolBNet(1, Color.Black, 0, 0, 2, Color.Black, Color.Black, 3, 5));
        Assert.Equal(3, ((SymbolBNet)theme.ParseValue(102)).Letter);
        Assert.Equal(7, ((SymbolBNet)theme.ParseValue(108)).Letter);
    }

    [Fact]
    public void Graph3DGradientTheme_AFallingChannelBlendsHalfway()
    {
        Graph3DGradientThemeNet theme = new Graph3DGradientThemeNet();
        theme.ThemeInflections.Add(new InflectionNet(20, 30, 0));
        theme.ThemeInflections.Add(new InflectionNet(10, 20, 1));
        theme.StylesNet.Add(new BrushNet(1, Color.Black, 0, 0, 2, Color.Black, Color.Black));
        theme.StylesNet.Add(new BrushNet(1, Color.Black, 0, 0, 2, Color.FromArgb(200, 0, 0), Color.Black));
        Assert.Equal(100, ((BrushNet)theme.ParseValue(15, null)).ForeGroundColor.R);
    }

    [Fact]
    public void Graph3DMultiTheme_WithoutSubThemesFindsNone()
    {
        Assert.Null(new Graph3DMultiThemeNet().GetSubThemeNet(5.0));
    }

    [Fact]
    public void Grid3DRegular_KeepsItsTextureSizes()
    {
        Grid3DRegularNet grid = new Grid3DRegularNet(null, 0, 1, 0, 1, 0, 1, 64, 32, 16);
        Assert.Equal(new[] { 64, 32, 16 }, new[] { grid.TextureWidth, grid.TextureHeight, grid.TextureDepth });
    }

    [Fact]
    public void Csaw_AnAxisAlongMinusZTurnsThePointOver()
    {
        LocatorZNet geo = MathNet.FromCsawToGeo(new LocatorNet(1, 2), new LocatorZNet(0, 0, -5), null);
        Assert.Equal(-5, geo.z, 9);
        Assert.Equal(2, geo.y, 9);
    }

    [Fact]
    public void PolyLine_KeepsItsPartsThroughTheDataContract()
    {
        PolyLineNet line = new PolyLineNet(1, 2, 3, 0, new Box2DNet(0, 0, 2, 2),
            new[] { new LocatorNet(0, 0), new LocatorNet(1, 1), new LocatorNet(2, 2) }, new List<int> { 2, 1 });
        System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(PolyLineNet));
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        serializer.WriteObject(stream, line);
        stream.Position = 0;
        Assert.Equal(2, ((PolyLineNet)serializer.ReadObject(stream)).ObjectParts.GetPartsCount());
    }

    [Fact]
    public void IncrementalStyle_ClonesAnEmptyClassSlot()
    {
        ACIncrementalNet style = new ACIncrementalNet(new List<IncrementalDescNet> { null }, new IncrementalDescNet(), "", "", "");
        Assert.Null(((ACIncrementalNet)style.GetClone()).Inflections[0]);
    }

    [Fact]
    public void ColorCycleTheme_AFallingChannelBlendsHalfway()
    {
        uint* colors = stackalloc uint[3];
        colors[0] = 0; colors[1] = 200; colors[2] = 0; // target, min style (red 200), max style (black)
        ColorCycleGradientThemeNet theme = new ColorCycleGradientThemeNet();
        theme.Styles = new List<IntPtr> { new IntPtr(colors), new IntPtr(colors + 1), new IntPtr(colors + 2) };
        theme.InterpolateStyleColor(0, 1, 2, 15, 10, 20);
        Assert.Equal(100u, colors[0]);
    }
}
