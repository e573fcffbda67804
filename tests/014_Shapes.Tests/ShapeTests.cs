using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes;
using Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads;
using Autodesk.Catalyst.Components.Shapes.Objects.Arrows;
using Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes;
using Xunit;

public class ShapeTests
{
    static readonly IStorageProvider NoStorage = null;

    // The service the plug-in registers when the host activates it.
    static ShapeService ActivatedService()
    {
        string dll = typeof(ShapeService).Assembly.Location;
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { dll })); }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Autodesk.Catalyst.Components.Shapes", output.ToString());
        return (ShapeService)Singletons.Application.ClientApplication.ServiceManager.GetService(ShapeService.gShapeServiceType);
    }

    static List<Point2d> Outline(Profile profile)
    {
        List<Point2d> points;
        List<List<int>> strips;
        List<int> triangles;
        Assert.True(profile.GetDiscretization(out points, out strips, out triangles));
        return points;
    }

    [Fact]
    public void PlugIn_ActivatedByHost_RegistersEveryShapeWithItsResources()
    {
        List<Autodesk.Catalyst.Components.Shapes.Objects.Shape> shapes = ActivatedService().Shapes;
        Assert.Equal(33, shapes.Count);
        Assert.Equal(22, shapes.Count(s => s.IsArrowHead));
        Assert.Equal(7, shapes.Count(s => s.IsShape));
        Assert.Equal("Flared Half Arrow 1", FlaredHalfOne.Instance.Name);
        Assert.Equal(new Size(16, 16), FlaredHalfOne.Instance.SmallBitmap.Size);
    }

    [Fact]
    public void Arrowhead_FromService_IsClosedTriangleInTheBox()
    {
        Size outBox;
        Profile profile = ActivatedService().CreateShape(new Size(12, 8), out outBox, FilledArrow.gUniqueIdentifier, true, NoStorage);
        Assert.Equal(new Size(12, 8), outBox);
        Assert.Equal(FilledStyle.Line, profile.FilledStyle);
        List<Point2d> points = Outline(profile);
        Assert.Equal(4, points.Count);
        Assert.True(points.First().isEqualTo(points.Last()));
        Assert.Contains(points, p => p.isEqualTo(new Point2d(0, 0)));
        Assert.Contains(points, p => p.isEqualTo(new Point2d(12, -4)));
        Assert.Contains(points, p => p.isEqualTo(new Point2d(12, 4)));
    }

    [Fact]
    public void ObliqueTicks_StayWithinANonSquareBox()
    {
        ShapeService service = ActivatedService();
        Size outBox;
        foreach (Guid tick in new[] { ObliqueOne.gUniqueIdentifier, ObliqueTwo.gUniqueIdentifier })
        {
            var stroke = (LineSeg2d)service.CreateShape(new Size(10, 6), out outBox, tick, true, NoStorage).Paths.Single().Entities.Single();
            Assert.Equal(3, Math.Max(Math.Abs(stroke.start.y), Math.Abs(stroke.end.y)), 6);
        }
    }

    [Fact]
    public void BaseShape_CircumscribedOrInscribed_ReportsTheOtherBox()
    {
        ShapeService service = ActivatedService();
        Size outBox;
        Profile circle = service.CreateShape(new Size(100, 60), out outBox, Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes.Circle.gUniqueIdentifier, true, NoStorage);
        Assert.Equal(new Size(70, 70), outBox);
        Assert.Equal(50, ((CircArc2d)circle.Paths.Single().Entities.Single()).radius);
        service.CreateShape(new Size(100, 60), out outBox, Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes.Circle.gUniqueIdentifier, false, NoStorage);
        Assert.Equal(new Size(141, 141), outBox);

        // the slot's two half circles and two edges chain into one closed outline
        Profile slot = service.CreateShape(new Size(100, 40), out outBox, Slot.gUniqueIdentifier, true, NoStorage);
        Assert.Equal(new Size(60, 40), outBox);
        List<Point2d> points = Outline(slot);
        Assert.True(points.First().isEqualTo(points.Last()));
        Assert.Equal(-50, points.Min(p => p.x), 6);
        Assert.Equal(50, points.Max(p => p.x), 6);
        Assert.Equal(20, points.Max(p => p.y), 6);
    }

    [Fact]
    public void Arrows_FromShapeInfo_AreClosedOutlines()
    {
        ShapeService service = ActivatedService();
        Profile linear = service.CreateShape(new ShapeInfo(new SizeF(100, 40), new Point2d(-20, 5)), LinearArrow.gUniqueIdentifier, NoStorage);
        List<Point2d> points = Outline(linear);
        Assert.Equal(8, points.Count);
        Assert.True(points.First().isEqualTo(points.Last()));
        Assert.Contains(points, p => p.isEqualTo(new Point2d(-50, 0)));
        Assert.Contains(points, p => p.isEqualTo(new Point2d(50, -5)));

        var info = new CircularArrowInfo(10, 5, 0.5, 2.5, 2);
        Profile circular = service.CreateShape(info, CircularArrow.gUniqueIdentifier, NoStorage);
        Assert.Equal(FilledStyle.Outlined, circular.FilledStyle);
        points = Outline(circular);
        Assert.True(points.First().isEqualTo(points.Last()));
        Assert.Contains(points, p => p.isEqualTo(info.GetTipPoint()));
        Assert.Contains(points, p => p.isEqualTo(info.GetTailOuterPoint()));
    }

    [Fact]
    public void Service_UnknownOrRepeatedShape()
    {
        var service = new ShapeService();
        service.RegisterShape(ThickLine.Instance);
        Assert.Throws<ArgumentException>(() => service.RegisterShape(ThickLine.Instance));

        Size outBox;
        Assert.Null(service.CreateShape(new Size(10, 10), out outBox, Slot.gUniqueIdentifier, true, NoStorage));
        Assert.Equal(Size.Empty, outBox);
        Assert.Null(service.CreateShape(new ShapeInfo(new SizeF(1, 1), new Point2d(0, 0)), LinearArrow.gUniqueIdentifier, NoStorage));
        // a size-based arrowhead has no object form
        Assert.Null(service.CreateShape(new object(), ThickLine.gUniqueIdentifier, NoStorage));
    }
}
