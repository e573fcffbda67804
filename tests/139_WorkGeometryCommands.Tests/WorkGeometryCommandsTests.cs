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
            Assert.IsNotType<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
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
        Assert.IsNotType<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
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
        Assert.IsNotType<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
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
            Assert.IsNotType<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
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
        Assert.IsNotType<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);

        // normal-to-face axis: a face picked applies the command (the kernel stand-in holds no face to give its normal)
        app.CommandManager.Commands["NormalToFaceWorkAxisCommand"].Execute();
        var interactor = (FreewayCmdInteractor)document.Interactors.ActiveInteractor;
        var face = new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 1)) };
        interactor.CommandStates.OfType<SelectionCommandState>().Single().Select(new PathedObject(face), null);
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }
}
