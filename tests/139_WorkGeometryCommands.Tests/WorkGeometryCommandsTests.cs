using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands;
using Xunit;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the work-geometry plug-in (activate, commands, UI); each command then runs by name on the start's new
// document, whose active interactor is the select command's, as in the modeller.
public class WorkGeometryCommandsTests
{
    static Application Start()
    {
        ModellerStart.Run(typeof(WorkGeometryCommandPlugIn).Assembly.Location);
        return Application.ApplicationInstance;
    }

    static FreewayDocument Document(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    [Fact]
    public void WorkGeometryCommands_RunByName_StartTheirInteractorWaitingForSelections()
    {
        Application app = Start();
        string[] names = app.CommandManager.Commands.Keys.Where(k => app.CommandManager.Commands[k] is FreewayCommand
            && app.CommandManager.Commands[k].GetType().Assembly == typeof(WorkGeometryCommandPlugIn).Assembly).ToArray();
        Assert.Equal(18, names.Length);
        foreach (string name in names)
        {
            FreewayDocument document = Document(app);

            app.CommandManager.Commands[name].Execute();

            var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
            Assert.Same(app.CommandManager.Commands[name], interactor.Command);
            Assert.Contains(interactor.CommandStates, s => s.IsActive);
            Assert.Contains(interactor.CommandStates, s => s is SelectionCommandState);
            interactor.CancelAndEndCommand();
            Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
        }
    }

    [Fact]
    public void TwoPointsWorkAxis_TwoWorkPointsPickedAndEnter_AddsTheAxisThroughThem()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["TwoPointsWorkAxisCommand"].Execute();
        var selection = (SelectionCommandState)((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.Single(s => s is SelectionCommandState);

        selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 0))), null);
        selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 5))), null);
        selection.PressEnter();

        var axis = Assert.IsType<FreewayWorkAxis>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, axis.Location.direction.normal().crossProduct(new Vector3d(0, 0, 1)).length(), 9);
        Assert.True(axis.Location.isOn(new Point3d(1, 2, 3)));
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
    }

    [Fact]
    public void TwoPointsWorkAxis_OnePointPicked_APlanesBrowserMenuNewSketch_EndsTheCommand_TheNextPickMakesNoAxis()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var plane = new FreewayWorkPlane(document.RootComponent, new BoundedPlane(Point3d.kOrigin, new Vector3d(0, 0, 1)));
        document.RootComponent.WorkFeatures.Add(plane);
        app.CommandManager.Commands["TwoPointsWorkAxisCommand"].Execute();
        var interactor = (FreewayCmdInteractor)document.Interactors.ActiveInteractor;
        var selection = (SelectionCommandState)interactor.CommandStates.Single(s => s is SelectionCommandState);
        selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 0))), null);

        // the plane's browser menu (016) offers New Sketch through the ribbon's control (113); choosing it commits the
        // running command first
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(document);
        browser.BrowserContextMenu.ShowContextMenu(browser.AssemblyTree.TopComponent.Children.Single(n => n.ModelObject.Object == plane), new System.Drawing.Point(10, 10), false, null);
        var item = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserCtxMenuWindow>().Single().ControlView.OfType<Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemButton>().Single(b => b.UniqueIdentifier == "NewSketchCommand");
        item.OnClick(new PathedObject(item));

        // the next pick, a second work point, and Enter go to the command that runs, if one still does
        var running = document.Interactors.ActiveInteractor as FreewayCmdInteractor;
        if (running != null)
        {
            var next = running.CommandStates.OfType<SelectionCommandState>().Single();
            next.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 5))), null);
            next.PressEnter();
        }

        Assert.Equal(new object[] { plane }, document.RootComponent.WorkFeatures.Cast<object>());
        Assert.Equal(0, document.Interactors.Count);
        Assert.DoesNotContain(interactor.CommandStates, s => s.IsActive);
    }

    [Fact]
    public void TwoPlanesWorkAxis_TwoWorkPlanesPicked_AddsTheAxisAlongTheirIntersection()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["TwoPlanesWorkAxisCommand"].Execute();
        var selection = (SelectionCommandState)((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.Single(s => s is SelectionCommandState);

        selection.Select(new PathedObject(new FreewayWorkPlane(document.RootComponent, new BoundedPlane(new Point3d(3, 0, 0), new Vector3d(1, 0, 0)))), null);
        selection.Select(new PathedObject(new FreewayWorkPlane(document.RootComponent, new BoundedPlane(new Point3d(0, 4, 0), new Vector3d(0, 1, 0)))), null);

        // the second pick completes the command: no Enter
        var axis = Assert.IsType<FreewayWorkAxis>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, axis.Location.direction.normal().crossProduct(new Vector3d(0, 0, 1)).length(), 9);
        Assert.True(axis.Location.isOn(new Point3d(3, 4, 7)));
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
    }

    [Fact]
    public void TwoAxisWorkPlane_TwoCrossingWorkAxesPicked_AddsThePlaneThroughBoth_SkewAxesAddNone()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        foreach (double height in new[] { 5.0, 2.0 })
        {
            app.CommandManager.Commands["TwoAxisWorkPlaneCommand"].Execute();
            var selection = (SelectionCommandState)((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.Single(s => s is SelectionCommandState);
            selection.Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(0, 0, 2), new Vector3d(1, 0, 0)))), null);
            // the second pick completes the command: at height 5 the axes pass each other (skew)
            selection.Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(3, 0, height), new Vector3d(0, 1, 0)))), null);
            Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
        }

        var plane = Assert.IsType<FreewayWorkPlane>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, plane.Location.normal.crossProduct(new Vector3d(0, 0, 1)).length(), 9);
        Assert.Equal(2, plane.Location.pointOnPlane.z, 9);
    }

    [Fact]
    public void FaceAxisWorkPoint_WorkPlaneAndWorkAxisPicked_AddsThePointWhereTheyMeet()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["FaceAxisWorkPointCommand"].Execute();
        var selection = (SelectionCommandState)((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.Single(s => s is SelectionCommandState);

        selection.Select(new PathedObject(new FreewayWorkPlane(document.RootComponent, new BoundedPlane(new Point3d(0, 0, 3), new Vector3d(0, 0, 1)))), null);
        selection.Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(1, 2, 0), new Vector3d(0, 0, 1)))), null);

        var point = Assert.IsType<FreewayWorkPoint>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.True(point.Location.isEqualTo(new Point3d(1, 2, 3)));
    }

    [Fact]
    public void PointAxisWorkPlane_AndNormalToFaceWorkAxis_TakeTheirPicks()
    {
        Application app = Start();
        FreewayDocument document = Document(app);

        // point-axis plane: a work point and a work axis picked, the second pick applies the command (040's request)
        app.CommandManager.Commands["PointAxisWorkPlaneCommand"].Execute();
        var selection = (SelectionCommandState)((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.Single(s => s is SelectionCommandState);
        selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 3))), null);
        selection.Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(Point3d.kOrigin, new Vector3d(0, 0, 1)))), null);
        var plane = Assert.IsType<FreewayWorkPlane>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, new Vector3d(plane.Location.pointOnPlane, new Point3d(1, 2, 3)).dotProduct(plane.Location.normal), 9);
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);

        // normal-to-face axis: a face picked applies the command (the kernel stand-in holds no face to give its normal)
        app.CommandManager.Commands["NormalToFaceWorkAxisCommand"].Execute();
        var interactor = (FreewayCmdInteractor)document.Interactors.ActiveInteractor;
        var face = new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 1)) };
        interactor.CommandStates.OfType<SelectionCommandState>().Single().Select(new PathedObject(face), null);
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }

    static SelectionCommandState Run(Application app, FreewayDocument document, string name)
    {
        app.CommandManager.Commands[name].Execute();
        return ((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CommandStates.OfType<SelectionCommandState>().Single();
    }

    // a face (one triangle) of a solid in the document's root component, as its pick path
    static PathedObject Face(FreewayDocument document)
    {
        var body = new FreewayBody(document.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid };
        document.RootComponent.Bodies.Add(body);
        var payload = new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 0, 0, 0, 4, 0, 0, 0, 4, 0 });
        var face = new FreewayFace(payload, new System.Collections.Generic.List<int> { 0, 1, 2 }, null) { ProviderInformation = new FreewayProviderInformationForFace(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(2, 2)) };
        body.Faces.Add(face);
        return new PathedObject(new object[] { document.Sheet3D.Model.ComponentInstance, body, face });
    }

    [Fact]
    public void CenterPointWorkPoint_APickedEdge_AppliesAndEndsTheCommand()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var body = new FreewayBody(document.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid };
        var edge = new Autodesk.Catalyst.Components.Body.Objects.Edge(new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 1, 0, 0, 0, 1, 0 }), new[] { 0, 1 }, null) { ProviderInformation = new FreewayProviderInformationForEdge(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(3, 3)) };

        // the single selection's end applies 040's centre-point request (the kernel stand-in knows no circular edge: no
        // point) and ends the command
        Run(app, document, "CenterPointWorkPointCommand").Select(new PathedObject(new object[] { document.Sheet3D.Model.ComponentInstance, body, edge }), null);
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
    }

    [Fact]
    public void TangentFaceWorkPlane_AFaceSelectedBeforeOrPicked_ApplyAddsThePlaneAtItsPoint()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        PathedObject face = Face(document);

        // taken up at the start (the selection's end) or picked (a changed selection): the plane goes where the face was
        // picked (its tangent normal is the kernel's, whose stand-in holds no faces)
        document.SelectionSet.Add(face);
        app.CommandManager.Commands["TangentFaceWorkPlaneCommand"].Execute();
        ((FreewayCmdInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Run(app, document, "TangentFaceWorkPlaneCommand").Select(face, new Autodesk.Catalyst.Components.Display.Common.PickItem { Point = new Point3d(1, 2, 0), PointWorld = new Point3d(1, 2, 0) });
        ((FreewayCmdInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();

        Assert.Equal(new[] { new Point3d(4 / 3.0, 4 / 3.0, 0), new Point3d(1, 2, 0) }, document.RootComponent.WorkFeatures.Cast<FreewayWorkPlane>().Select(p => p.Location.pointOnPlane));
    }

    [Fact]
    public void AngularWorkPlane_APickedWorkAxis_ApplyAddsThePlaneThroughIt()
    {
        Application app = Start();
        FreewayDocument document = Document(app);

        Run(app, document, "AngularWorkPlaneCommand").Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(1, 2, 0), new Vector3d(0, 0, 1)))), null);
        ((FreewayCmdInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();

        var plane = Assert.IsType<FreewayWorkPlane>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, plane.Location.normal.dotProduct(new Vector3d(0, 0, 1)), 9);
        Assert.Equal(0, new Vector3d(plane.Location.pointOnPlane, new Point3d(1, 2, 7)).dotProduct(plane.Location.normal), 9);
    }

    [Fact]
    public void AngularWorkPlane_APickedWorkAxis_EachDrawShowsOnePreviewPlane()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        Run(app, document, "AngularWorkPlaneCommand").Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(1, 2, 0), new Vector3d(0, 0, 1)))), null);
        var interactor = (IDisplaysTemporaryGraphics)document.Interactors.ActiveInteractor;
        var status = new FreewayStatus();

        interactor.CreateGraphicalRepresentation(new Autodesk.Catalyst.Components.Display.Scene.Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null), ref status);
        var graphics = new Autodesk.Catalyst.Components.Display.Scene.Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null);
        interactor.CreateGraphicalRepresentation(graphics, ref status);

        Assert.Equal(1, graphics.Count);
    }

    [Fact]
    public void AngularWorkPlane_AnAngleEnteredThenZero_ApplyAddsThePlaneAtZero()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        Run(app, document, "AngularWorkPlaneCommand").Select(new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(new Point3d(1, 2, 0), new Vector3d(0, 0, 1)))), null);
        var interactor = (FreewayCmdInteractor)document.Interactors.ActiveInteractor;
        var triad = interactor.CommandStates.OfType<TransformationCommandState>().Single();

        triad.EnterRotationX(0.5);
        triad.EnterRotationX(0.0);
        interactor.ApplyAndEndCommand();

        // at zero the normal is the axis direction (0, 0, -1) crossed with its unit perpendicular
        Vector3d axis = new Vector3d(0, 0, -1);
        Vector3d atZero = axis.crossProduct(axis.perpVector().normal());
        var plane = Assert.IsType<FreewayWorkPlane>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, plane.Location.normal.normal().crossProduct(atZero.normal()).length(), 9);
    }

    [Fact]
    public void NormalAxisPointWorkAxis_AWorkPlaneAndAWorkPointPicked_TheSelectionEnded_AddsTheAxisThroughThePointNormalToThePlane()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var plane = new BoundedPlane();
        plane.Fit(Point3d.kOrigin, new Point3d(4, 0, 0), new Point3d(0, 4, 0));
        var selection = Run(app, document, "NormalAxisPointWorkAxisCommand");

        selection.Select(new PathedObject(new FreewayWorkPlane(document.RootComponent, plane)), null);
        selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, new Point3d(1, 2, 3))), null);
        selection.CompleteSelection();

        var axis = Assert.IsType<FreewayWorkAxis>(document.RootComponent.WorkFeatures.Cast<object>().Single());
        Assert.Equal(0, axis.Location.direction.normal().crossProduct(new Vector3d(0, 0, 1)).length(), 9);
        Assert.True(axis.Location.isOn(new Point3d(1, 2, 7)));
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
    }

    [Fact]
    public void ThreePlanesWorkPoint_ThreeWorkPlanesPicked_AddsThePointWhereTheyMeet_ThreePointsWorkPlane_ThreeWorkPointsPickedAndEnded_AddsThePlane()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var selection = Run(app, document, "ThreePlanesWorkPointCommand");
        foreach (var at in new[] { new Vector3d(1, 0, 0), new Vector3d(0, 2, 0), new Vector3d(0, 0, 3) })
            selection.Select(new PathedObject(new FreewayWorkPlane(document.RootComponent, new BoundedPlane(Point3d.kOrigin + at, at))), null);
        Assert.True(Assert.IsType<FreewayWorkPoint>(document.RootComponent.WorkFeatures.Cast<object>().Single()).Location.isEqualTo(new Point3d(1, 2, 3)));

        selection = Run(app, document, "ThreePointsWorkPlaneCommand");
        foreach (var at in new[] { new Point3d(0, 0, 4), new Point3d(1, 0, 4), new Point3d(0, 1, 4) })
            selection.Select(new PathedObject(new FreewayWorkPoint(document.RootComponent, at)), null);
        selection.CompleteSelection();
        var plane = Assert.IsType<FreewayWorkPlane>(document.RootComponent.WorkFeatures.Cast<object>().Last());
        Assert.Equal(4, plane.Location.pointOnPlane.z, 9);
        Assert.Equal(0, plane.Location.normal.crossProduct(new Vector3d(0, 0, 1)).length(), 9);
    }

    [Fact]
    public void TwoEdgesWorkPoint_TwoSketchLinesPicked_AddsThePointWhereTheyMeet()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = document, ComponentDefinition = document.RootComponent };
        var selection = Run(app, document, "TwoEdgesWorkPointCommand");

        // the second pick applies the command
        selection.Select(new PathedObject(new SketchLine(new SketchPoint(new Point3d(0, 2, 0), sketch), new SketchPoint(new Point3d(4, 2, 0), sketch))), null);
        selection.Select(new PathedObject(new SketchLine(new SketchPoint(new Point3d(1, 0, 0), sketch), new SketchPoint(new Point3d(1, 5, 0), sketch))), null);

        Assert.True(Assert.IsType<FreewayWorkPoint>(document.RootComponent.WorkFeatures.Cast<object>().Single()).Location.isEqualTo(new Point3d(1, 2, 0)));
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
    }

    [Fact]
    public void OnPathWorkPlane_AWorkAxisPickedOrSelectedBefore_AddsThePlaneNormalToItAtThePoint()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var axis = new PathedObject(new FreewayWorkAxis(document.RootComponent, new Line3d(Point3d.kOrigin, new Vector3d(0, 0, 1))));

        // the pick applies the command (040's request: the plane where the axis was picked, normal to it)
        Run(app, document, "OnPathWorkPlaneCommand").Select(axis, new Autodesk.Catalyst.Components.Display.Common.PickItem { Point = new Point3d(0, 0, 0.5), PointWorld = new Point3d(0, 0, 0.5) });
        Assert.False(document.Interactors.ActiveInteractor is FreewayCmdInteractor);
        // selected before the command, the axis is taken up at its start (a point generated on it)
        document.SelectionSet.Add(axis);
        app.CommandManager.Commands["OnPathWorkPlaneCommand"].Execute();

        var planes = document.RootComponent.WorkFeatures.Cast<FreewayWorkPlane>().ToArray();
        Assert.Equal(2, planes.Length);
        Assert.True(planes[0].Location.pointOnPlane.isEqualTo(new Point3d(0, 0, 0.5)));
        Assert.Equal(0, planes[0].Location.normal.crossProduct(new Vector3d(0, 0, 1)).length(), 9);
        Assert.True(planes[1].Location.pointOnPlane.isEqualTo(Point3d.kOrigin));
    }
}
