using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Dimensions.Settings;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using DimensionsPlugIn = Autodesk.Catalyst.Components.Dimensions.PlugIn.PlugIn;

// One class: the tests share the application the host activated the plug-ins in.
public class DimensionsTests
{
    static DimensionsTests()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(LineStyle).Assembly.Location,
                typeof(Autodesk.Catalyst.Components.Body.Objects.Vertex).Assembly.Location, typeof(DimensionStyle).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Assert.Contains("registered factory c91bd2dc-2e3f-4207-bedb-8850b31c47a4: DimensionLinear, DimensionLinearEdge", output.ToString());
    }

    // A model document whose sheet shows a scene seen along -z (x to the right, y up) over 20 x 20.
    static ComponentDefinition Definition()
    {
        var scene = new Scene((IStorageProvider)null);
        scene.View.Position = new Point3d(0, 0, 10);
        scene.View.Target = new Point3d(0, 0, 0);
        scene.View.Up = new Vector3d(0, 1, 0);
        scene.View.Width = scene.View.Height = 20;
        scene.View.Dimensions = new Size(200, 200);
        return new ComponentDefinition(new ModelDocument { ActiveModelSheet = new ModelSheet { Scene = scene } });
    }

    [Fact]
    public void DimensionStyle_TakesTheUsersDimensionSettings()
    {
        var settings = (DimensionSettings)Application.ApplicationInstance.Settings["Catalyst-Settings-Dimension"];
        Assert.Equal(ArrowSize.Middle, settings.LeaderSize);
        settings.FontSize = 12;

        var style = new DimensionStyle((IStorageProvider)null);
        Assert.Equal(new object[] { ArrowSize.Middle, 12f, "Arial", Color.Black.ToArgb(), 1f },
            new object[] { style.ArrowSize, style.FontSize, style.FontFamily, style.LineColor.ToArgb(), style.LineWeight });
        settings.FontSize = 16;
    }

    [Fact]
    public void LinearDimension_MeasuresTheDistanceBetweenItsTwoPoints()
    {
        var dimension = new DimensionLinearPoints(Definition(), new Point3d(0, 0, 0), new Point3d(3, 4, 0));
        Assert.Equal(5.0, dimension.Value, 9);
        Assert.Equal("Length5", dimension.Name);

        dimension.SetPoints(new Point3d(5, 0, 0), new Point3d(1, 0, 0), false);
        Assert.Equal(new[] { 3.0, 0.0 }, new[] { dimension.PointOnDimension.x, dimension.PointOnDimension.y });
        dimension.PositiveDirection(new Vector3d(-1, 0, 0));
        Assert.Equal(-4.0, dimension.Value, 9);
        dimension.PositiveDirection(new Vector3d(1, 0, 0));
        Assert.Equal(4.0, dimension.Value, 9);
    }

    [Fact]
    public void RadialDimension_GivesTheArcsRadiusAndFacesItsLabelAwayFromTheCentre()
    {
        var arc = new CircArc3d(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 2.5, 0, 2 * Math.PI);
        var dimension = new DimensionRadialCircleArc(Definition(), new Point3d(-4, 0, 0), 1.0, arc);
        Assert.Equal(2.5, dimension.Value);
        Assert.Equal("Radial : R 2.5", dimension.Name);
        Assert.Equal(Text.TextAlignment.Right, dimension.TextAlignment);
        Assert.Equal(-1.0, dimension.ScreenPositioningDirection.x, 6);
        dimension.SegmentPosition = new Point3d(4, 1, 0);
        Assert.Equal(Text.TextAlignment.Left, dimension.TextAlignment);
    }

    [Fact]
    public void LinearGraphics_WithoutLabel_BuildsExtensionAndDimensionLinesAndArrowheads()
    {
        var dimension = new DimensionLinearPoints(Definition(), new Point3d(0, 0, 0), new Point3d(4, 0, 0));
        dimension.PointOnDimension = new Point3d(2, 3, 0);
        dimension.ShowDimensionText = false;
        var request = new DisplayNodeGraphicsFactoryCreateRequest(new TypedPathedObject<IDisplayNode, IDisplayNode>(dimension));

        LinearDimensionGraphicsFactory.Instance.Create(request);

        Node[] nodes = ((Group)request.Result).ToArray();
        Assert.Equal(4, nodes.Length);
        Assert.All(nodes, n => Assert.Same(dimension, n.UserData));
        float[] extension = ((Lines)((Instance)nodes[0]).Geometry).Positions;
        Assert.Equal(new[] { 0f, 0f, 0f, 0f, 3f, 0f, 4f, 0f, 0f, 4f, 3f, 0f }, extension);
        Assert.IsType<Triangles>(((Instance)nodes[2]).Geometry);
    }

    [Fact]
    public void LinearGraphics_WithLabel_MeasuresTheLabelWithTheModelWindowsRenderer()
    {
        // the label is measured by the model window's renderer (the host's plain renderer) and the
        // dimension line leaves a gap of that size around it
        var dimension = new DimensionLinearPoints(Definition(), new Point3d(0, 0, 0), new Point3d(4, 0, 0));
        var request = new DisplayNodeGraphicsFactoryCreateRequest(new TypedPathedObject<IDisplayNode, IDisplayNode>(dimension));
        LinearDimensionGraphicsFactory.Instance.Create(request);

        Node[] nodes = ((Group)request.Result).ToArray();
        Assert.Equal("4", ((Text)((Instance)nodes[0]).Geometry).Message);
        float[] dimensionLine = ((Lines)((Instance)nodes[2]).Geometry).Positions;
        Assert.True(dimensionLine[6] > 2f); // stops short of the label at the middle by half its measured size
    }

    [Fact]
    public void Settings_SavedOnDeactivation_AreReadBackByTheNextSession()
    {
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Catalyst", "Catalyst-Settings-Dimension.xml");
        IPlugIn plugIn = Application.ApplicationInstance.PlugIns.OfType<DimensionsPlugIn>().Single();
        var settings = (DimensionSettings)plugIn.Settings;
        settings.LeaderType = ArrowType.Dot;
        try
        {
            plugIn.OnDeactivate();
            IPlugIn next = new DimensionsPlugIn();
            Assert.Equal(ArrowType.Dot, ((DimensionSettings)next.Settings).LeaderType);
        }
        finally
        {
            settings.LeaderType = ArrowType.ClosedTriangle;
            File.Delete(file);
        }
    }
}
