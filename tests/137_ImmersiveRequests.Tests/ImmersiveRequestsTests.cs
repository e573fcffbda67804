using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils;
using Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;
using Pos = Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition;

public class ImmersiveRequestsTests
{
    // The modeller application as it starts: its clipboard is the modeller's, its undo record takes the requests' steps.
    class ModellerApplication : Application
    {
        protected override Clipboard CreateClipboard()
        {
            return new FreewayClipboard(this);
        }
    }

    static FreewayClipboard Clipboard()
    {
        if (!(Application.ApplicationInstance is ModellerApplication))
            new ModellerApplication().Initialize();
        return (FreewayClipboard)Application.ApplicationInstance.Clipboard;
    }

    static Transaction Run(FreewayDocument doc, Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request request, FreewayStatus status)
    {
        doc.ProcessChangeRequest(request, ref status);
        return Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();
    }

    static FreewayFavorites Folder(FreewayFavorites parent, params IFreewayBrowserObject[] items)
    {
        var folder = new FreewayFavorites();
        if (parent != null)
            parent.Add((IFreewayBrowserObject)folder);
        foreach (var item in items)
            folder.Add(item);
        return folder;
    }

    [Fact]
    public void PasteInFavorites_MovesTheCutItemBeforeTheTarget_UndoPutsItBackBeforeItsOldNeighbour()
    {
        FreewayClipboard clipboard = Clipboard();
        var doc = new FreewayDocument();
        IFreewayBrowserObject x = new FreewayFaceSet(), y = new FreewayFaceSet(), z = new FreewayFaceSet();
        FreewayFavorites source = Folder(null, x, y), target = Folder(null, z);
        clipboard.CutObjects = new List<PathedObject> { new PathedObject(x) };

        var context = new PasteCommandContext(doc, "Paste", Pos.eBefore, new PathedObject(z), new PathedObject(target), new PathedObject(source), new PathedObject(x));
        var status = new FreewayStatus();
        Transaction step = Run(doc, new PasteInFavoritesRequest(context), status);

        Assert.True(status.IsOK());
        Assert.Equal(new[] { x, z }, target.BrowseableObjects());
        Assert.Equal(new[] { y }, source.BrowseableObjects());
        step.Undo();
        Assert.Equal(new[] { z }, target.BrowseableObjects());
        Assert.Equal(new[] { x, y }, source.BrowseableObjects());
    }

    [Fact]
    public void PasteInFavorites_AFolderIntoItsOwnSubfolder_IsRefusedAndNothingMoves()
    {
        FreewayClipboard clipboard = Clipboard();
        var doc = new FreewayDocument();
        FreewayFavorites root = Folder(null), outer = Folder(root), inner = Folder(outer);
        clipboard.CutObjects = new List<PathedObject> { new PathedObject(outer) };

        var context = new PasteCommandContext(doc, "Paste", Pos.Into, new PathedObject(inner), new PathedObject(outer), new PathedObject(root), new PathedObject(outer));
        var status = new FreewayStatus();
        new PasteInFavoritesRequest(context).Execute(ref status);

        Assert.True(status.IsError());
        Assert.Equal(new IFreewayBrowserObject[] { outer }, root.BrowseableObjects());
        Assert.Empty(inner.BrowseableObjects());
    }

    [Fact]
    public void PasteInFavorites_AFolderOntoItself_IsRefusedAndNothingMoves()
    {
        FreewayClipboard clipboard = Clipboard();
        var doc = new FreewayDocument();
        FreewayFavorites root = Folder(null), folder = Folder(root);
        clipboard.CutObjects = new List<PathedObject> { new PathedObject(folder) };

        var context = new PasteCommandContext(doc, "Paste", Pos.Into, new PathedObject(folder), new PathedObject(root), new PathedObject(root), new PathedObject(folder));
        var status = new FreewayStatus();
        new PasteInFavoritesRequest(context).Execute(ref status);

        Assert.True(status.IsError());
        Assert.Equal(new IFreewayBrowserObject[] { folder }, root.BrowseableObjects());
        Assert.Empty(folder.BrowseableObjects());
    }

    // A document whose 3-D sheet places its root component once, as the modeller's new document.
    static FreewayDocument ModelDocument()
    {
        Clipboard();
        var doc = new FreewayDocument();
        var root = new FreewayComponent(doc);
        doc.RootComponent = root;
        doc.Sheet3D = new FreewaySheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        return doc;
    }

    // The body plug-in tells a component's bodies added and removed; the modeller activates it once.
    static bool sBodyPlugInActive;
    static void BodyPlugIn()
    {
        if (!sBodyPlugInActive)
            ((Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn)new Autodesk.Catalyst.Components.Body.PlugInImplementation.PlugIn()).OnActivate(Application.ApplicationInstance);
        sBodyPlugInActive = true;
    }

    [Fact]
    public void ActivateBody_Undo_LeavesNoBodyActive()
    {
        FreewayDocument doc = ModelDocument();
        var body = new FreewayBody(doc.RootComponent.Bodies);
        doc.SelectionSet.Add(new PathedObject(body));
        var status = new FreewayStatus();

        Transaction step = Run(doc, new ActivateObjectRequest(doc), status);
        Assert.Same(body, doc.Sheet3D.Freeway3DCreationContext.ActiveBody);
        step.Undo();
        Assert.Null(doc.Sheet3D.Freeway3DCreationContext.ActiveBody);
    }

    [Fact]
    public void NewGroup_ASheetAndItsFaceSelected_MovesTheSheetOnce()
    {
        FreewayDocument doc = ModelDocument();
        FreewayComponent root = doc.RootComponent;
        var sheet = new FreewayBody(root.Bodies) { BodyType = FreewayBodyType.Sheet, ASMBodyType = FreewayASMBodyType.kAcisSheetBody };
        var defaultGroup = new FreewaySurfaceGroup(root);
        root.FreewaySurfaceGroups.Add(defaultGroup);
        defaultGroup.Add(sheet, null, Pos.None);
        var face = new FreewayFace(new Payload(sheet, new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0 }), new List<int> { 0, 1, 2 }, null);
        doc.SelectionSet.Add(new PathedObject(sheet));
        doc.SelectionSet.Add(new PathedObject(face));

        var request = new NewGroupRequest(doc, new PathedObject(root.FreewaySurfaceGroups), true);
        var status = new FreewayStatus();
        request.Execute(ref status);

        Assert.Same(request.NewGroup, sheet.Group.Parent);
        Assert.Equal(1, sheet.Group.BodyCount);
        Assert.Equal(0, defaultGroup.BodyCount);
    }

    [Fact]
    public void DeepPasteBodies_IntoAGroupOfAPartWithFeatures_UndoKeepsItsFeatureCount()
    {
        FreewayDocument doc = ModelDocument();
        BodyPlugIn();
        FreewayComponent s = new FreewayComponent(doc), a = new FreewayComponent(doc) { FeatureCount = 2 };
        FreewaySurfaceGroup sGroup = new FreewaySurfaceGroup(), aGroup = new FreewaySurfaceGroup();
        s.FreewaySurfaceGroups.Add(sGroup, true);
        a.FreewaySurfaceGroups.Add(aGroup, true);
        var sheet = new FreewayBody(s.Bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 0)) };
        s.Bodies.Add(sheet);
        sGroup.Add(sheet, null, Pos.None);
        Clipboard().SeedObjects = new List<PathedObject> { new PathedObject(sheet) };
        Clipboard().SourceDocument = doc;

        var status = new FreewayStatus();
        Run(doc, new DeepPasteBodiesRequest(doc, new PathedObject(aGroup)), status).Undo();

        Assert.Equal(2, a.FeatureCount);
    }

    [Fact]
    public void DeepPasteMeshBodies_OntoAnInstance_EachCopyGivesBackTheSeedItWasMadeFrom()
    {
        FreewayDocument doc = ModelDocument();
        BodyPlugIn();
        FreewayComponent source = new FreewayComponent(doc), target = new FreewayComponent(doc);
        var mesh = new FreewayMeshBody(source.MeshBodies);
        source.MeshBodies.Add(mesh);
        var seed = new PathedObject(mesh);
        Clipboard().SeedObjects = new List<PathedObject> { seed };
        Clipboard().SourceDocument = doc;

        var request = new DeepPasteMeshBodiesRequest(doc, new PathedObject(new FreewayComponentInstance { Child = target }), Pos.After);
        var status = new FreewayStatus();
        Run(doc, request, status);

        Assert.False(status.IsError());
        var copy = Assert.IsType<FreewayMeshBody>(Assert.Single(request.PastedClonedObjects));
        Assert.NotSame(mesh, copy);
        Assert.Same(seed, request.GetSeedBodyPo(copy));
    }

    [Fact]
    public void ModifyDrawingBorder_RecordsTheEditForUndo_AnUnchangedBorderRecordsNothing()
    {
        Clipboard();
        var doc = new FreewayDocument();
        var border = new FreewayDrawingBorder { NumberOfHZone = 8, NumberOfVZone = 6, MarginLeft = 0.5f };

        var request = new ModifyDrawingBorderRequest(doc, border);
        border.NumberOfHZone = 4;
        border.MarginLeft = 1.0f;
        var status = new FreewayStatus();
        Transaction step = Run(doc, request, status);
        Assert.True(request.IsReallyChanged());
        step.Undo();
        Assert.Equal(8, border.NumberOfHZone);
        Assert.Equal(0.5f, border.MarginLeft);
        step.Redo();
        Assert.Equal(4, border.NumberOfHZone);

        var unchanged = new ModifyDrawingBorderRequest(doc, border);
        unchanged.Execute(ref status);
        Assert.False(unchanged.IsReallyChanged());
    }

    [Fact]
    public void SketchIntersection_TwoSegmentsCross_OnlyWithinTheirBounds()
    {
        var crossing = new SketchIntersection(new LineSeg3d(new Point3d(0, 0, 0), new Point3d(4, 0, 0)), new LineSeg3d(new Point3d(1, -1, 0), new Point3d(1, 1, 0)), Tol.defaultTol);
        crossing.doIntersection();
        Assert.Equal(1, crossing.numIntPoints());
        Assert.True(crossing.intPoint(0).isEqualTo(new Point3d(1, 0, 0)));
        Assert.Equal(0.25, crossing.intParam1(0), 9);

        var apart = new SketchIntersection(new LineSeg3d(new Point3d(0, 0, 0), new Point3d(4, 0, 0)), new LineSeg3d(new Point3d(6, -1, 0), new Point3d(6, 1, 0)), Tol.defaultTol);
        apart.doIntersection();
        Assert.Equal(0, apart.numIntPoints());
    }

    static SketchLine Line(Sketch sketch, double x1, double y1, double x2, double y2)
    {
        return new SketchLine(new SketchPoint(new Point3d(x1, y1, 0), sketch), new SketchPoint(new Point3d(x2, y2, 0), sketch));
    }

    [Fact]
    public void TrimInference_PickBetweenTwoCrossings_TrimsTheMiddle_NoCrossingDeletes()
    {
        var sketch = new Sketch(null, 0);
        var segment = new LineSeg3d(new Point3d(0, 0, 0), new Point3d(10, 0, 0));

        var trim = new TrimExtendInference(segment, new Point3d(5, 0.1, 0), Mode.eTrim);
        trim.Evaluate(Line(sketch, 3, -1, 3, 1));
        trim.Evaluate(Line(sketch, 7, -1, 7, 1));
        Assert.Equal(TrimType.eMid, trim.TrimType);
        Assert.True(trim.LoPoint.isEqualTo(new Point3d(3, 0, 0)));
        Assert.True(trim.HiPoint.isEqualTo(new Point3d(7, 0, 0)));

        var alone = new TrimExtendInference(segment, new Point3d(5, 0, 0), Mode.eTrim);
        alone.Evaluate(Line(sketch, 20, -1, 20, 1));
        Assert.Equal(TrimType.eDelete, alone.TrimType);
    }

    [Fact]
    public void ExtendInference_ExtendsThePickedEndToTheBoundary()
    {
        var sketch = new Sketch(null, 0);
        var extend = new TrimExtendInference(new LineSeg3d(new Point3d(0, 0, 0), new Point3d(4, 0, 0)), new Point3d(3, 0, 0), Mode.eExtend);
        extend.Evaluate(Line(sketch, 10, -1, 10, 1));
        extend.Evaluate(Line(sketch, -5, -1, -5, 1));
        Assert.Equal(ExtendType.eEnd, extend.ExtendType);
        Assert.True(extend.ExtendPoint.isEqualTo(new Point3d(10, 0, 0)));
    }

    [Fact]
    public void Fillet_TwoParallelLines_BothLinesEndAtTheArc()
    {
        FreewayDocument doc = ModelDocument();
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = doc };
        SketchLine line1 = Line(sketch, 0, 0, 4, 0), line2 = Line(sketch, 0, 2, 4, 2);
        var data = new Autodesk.Catalyst.Freeway.Components.SketchingRequests.SketchRequestData(sketch, new Plane(Point3d.kOrigin, Vector3d.kAxisZ), doc);
        data.Curve = new CircArc3d(new Point3d(6, 1, 0), Vector3d.kAxisZ, -Vector3d.kAxisY, 1, 0, System.Math.PI);
        foreach (var point in new[] { new Point3d(6, 0, 0), new Point3d(6, 2, 0), new Point3d(6, 1, 0) })
            data.AddPointData(new Autodesk.Catalyst.Freeway.Components.SketchingRequests.PointSketchData(point, null));
        var fillet = new Autodesk.Catalyst.Freeway.Components.SketchingRequests.FilletSketchRequest(data)
        {
            InputCurves = new List<SketchCurve> { line1, line2 },
            PointsOnCurves = new List<Point3d> { new Point3d(2, 0, 0), new Point3d(2, 2, 0) }
        };
        var status = new FreewayStatus();
        fillet.Execute(ref status);

        Assert.Same(fillet.FilletArc.StartPoint, line1.EndPoint);
        Assert.Same(fillet.FilletArc.EndPoint, line2.EndPoint);
    }

    [Fact]
    public void BuildProfiles_DropsTheOldBodies_034sBuilderMakesNoProfileWithoutTheKernel()
    {
        Clipboard();
        var doc = new FreewayDocument();
        var root = new FreewayComponent(doc);
        doc.RootComponent = root;
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = doc };
        Line(sketch, 0, 0, 1, 0);
        var old = new FreewayBody(root.Bodies);
        sketch.Bodies.Add(old);
        var status = new FreewayStatus();

        // 034's profile builder is made for the sketch plane; the kernel that closes curves into profiles is not here
        Run(doc, new Autodesk.Catalyst.Freeway.Components.SketchingRequests.BuildProfilesSketchRequest(
            new Autodesk.Catalyst.Freeway.Components.SketchingRequests.SketchRequestData(sketch, new Plane(), doc)), status);

        Assert.Empty(sketch.Bodies);
        Assert.True(status.IsOK());
    }
}
