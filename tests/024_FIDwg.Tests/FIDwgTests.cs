using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;
using TextAlignment = Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment;

// Module1 and the dumper are internal: they are reached through reflection.
public class FIDwgTests
{
    static readonly Assembly Part = typeof(FIRealDwg).Assembly;

    static object Call(string type, string name, params object[] args)
    {
        return Part.GetType(type, true).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
    }

    [Fact]
    public void MaterialDump_ListsHierarchyBodiesAndMaterials()
    {
        // a body added to a component is told of by the modeller's body plug-in (126): the modeller's start, behind its
        // time-out check (../ModellerStart.cs)
        ModellerStart.Run();
        var doc = new FreewayDocument { DisplayName = "Doc1" };
        var root = new FreewayComponent(doc) { FreewayDisplayName = "Root" };
        var part = new FreewayComponent(doc) { FreewayDisplayName = "Part" };
        var top = new FreewayComponentInstance { Child = root, FreewayDisplayName = "Top" };
        root.ReferencedComponentInstances.Add(new FreewayComponentInstance { Child = part, FreewayDisplayName = "Part:1" });
        var body = new FreewayBody(part.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 0)) { SolidHandle = 0x2A } };
        part.Bodies.Add(body);
        doc.RootComponent = root;
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = top } };
        doc.ProteinMaterialHandles.Add("Steel", 0xFF);

        var output = new StringWriter();
        var listener = new TextWriterTraceListener(output);
        Trace.Listeners.Add(listener);
        try { Call("Autodesk.Catalyst.Freeway.Components.FIDwg.FIDumpMaterialInfo", "DumpDoc", doc); }
        finally { Trace.Listeners.Remove(listener); }
        string dump = output.ToString();

        Assert.Contains("DisplayName: Doc1", dump);
        Assert.Contains("{ Top: #1", dump);
        Assert.Contains("  { Part:1: #", dump); // the placed part, one level down
        Assert.Contains("==== Dumping component occurrence paths ====", dump);
        Assert.Contains("hSolid: 2A", dump);
        Assert.Contains("[Steel=FF]", dump);
    }

    [Fact]
    public void DrawingModes_MapFromTheModellersValues()
    {
        Assert.Equal("kTextCenter", Call("Module1", "ToTextHorzMode", TextAlignment.Center).ToString());
        Assert.Equal("kTextLeft", Call("Module1", "ToTextHorzMode", (TextAlignment)7).ToString());
        Assert.Equal("BorderLabelVertical", Call("Module1", "ToDrawingBorderLabelType", DrawingBorderLabelType.Vertical).ToString());
        Assert.Equal("TitleBlockDockTopLeft", Call("Module1", "ToDrawingTitleBlockDock", TitleBlockDock.TopLeft).ToString());
        Assert.Equal("TitleBlockDockBottomRight", Call("Module1", "ToDrawingTitleBlockDock", (TitleBlockDock)9).ToString());
    }

    [Fact]
    public void PointsProjectOntoThePlane_DrawingsAreNotLoaded()
    {
        var plane = new BoundedPlane { pointOnPlane = new Point3d(0, 0, 2), directionU = new Vector3d(1, 0, 0), directionV = new Vector3d(0, 1, 0) };
        Point3d p = FIRealDwg.PointProjectToPlane(new Point3d(3, 4, 9), plane);
        Assert.Equal(0.0, p.distanceTo(new Point3d(3, 4, 2)), 9);

        // the drawing database is the native half's: its stand-in loads no drawing (failed) and finds no geometry in it;
        // the unit lookup stops there
        FreewayStatus status;
        Assert.False(FIRealDwg.LoadDWG(new FreewayDocument(), "a.dwg", false, out status, false));
        Assert.False(FIRealDwg.Has2DGeometry("a.dwg"));
        var e = Assert.Throws<TargetInvocationException>(() => Call("Module1", "GetUnitScaleFactor"));
        Assert.IsType<EntryPointNotFoundException>(e.InnerException);
    }
}
