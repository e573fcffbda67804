using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.AnnotationCommands;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the display, tag, view layout and annotation plug-ins (activate, commands, UI); each command then runs
// by name on the start's document holding one 3-D dimension.
public class AnnotationCommandsTests
{
    static Application Start()
    {
        // its ribbon (OnCreateUI) looks up the tag commands of 059 and the named-view commands of 061
        ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location,
                typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn).Assembly.Location,
                typeof(Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.ViewLayoutCommandPlugIn).Assembly.Location,
                typeof(CtxMenuManager).Assembly.Location, typeof(AnnotationCommandPlugIn).Assembly.Location);
        return Application.ApplicationInstance;
    }

    static FreewayDocument ModelDocument(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    static Freeway3DATwoLineLinearDim SelectedDimension(FreewayDocument document)
    {
        var plane = new FreewayAnnotationPlane { Location = new BoundedPlane(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)) };
        var dimension = new Freeway3DATwoLineLinearDim { Document = document, DimensionHandle = 7, Value = 5, AnnotationPlane = plane, ComponentDefinition = document.RootComponent };
        dimension.ReferencedEdges.Add(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 1));
        dimension.ReferencedEdges.Add(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 2));
        document.SelectionSet.Add(new PathedObject(dimension));
        return dimension;
    }

    static Freeway3DAEditValueInteractor DoubleClick(Application app, FreewayDocument document)
    {
        var click = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, 100, 100, 0);
        // the field enters its value at once (command-framework stand-in): the edit request runs, creates the dimension's
        // relationship (082) and goes to the solve (019), which asks the kernel for the faces at the dimension's edges: its
        // stand-in holds no bodies, none, and the solve's first face is out of range
        Assert.Throws<ArgumentOutOfRangeException>(() => app.EventManager.MouseEvents.FireDoubleClick(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, document, click)));
        return Assert.IsType<Freeway3DAEditValueInteractor>(document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void EditValue_DoubleClickOnASelectedDimension_RelatesItsEdges_UpToTheKernel()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        var dimension = SelectedDimension(document);
        var interactor = DoubleClick(app, document);
        Assert.Same(dimension, interactor.Dimension);
        var relationship = Assert.IsAssignableFrom<FreewayDimensionRelationship>(dimension.Relationship);
        Assert.Same(dimension, relationship.Dimension);
    }

    [Fact]
    public void Precision_ChosenInTheContextMenu_IsTheValueEditsPrecision()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        SelectedDimension(document);
        // 052's context menu asks the commands what they offer (raised as its FireQueryEvent does); the item chosen is
        // reported by the marking menu: 089's precision request sets it in the drawing's dimension style
        var ask = (CtxMenuCmdQueryHandler)typeof(CtxMenuManager).GetField("OnCtxMenuCmdQuery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        ask(new CtxMenuCmdQuery(document.SelectionSet));
        int chosen = 1 + Autodesk.Catalyst.Freeway.Components.FIDwgUtility.FIDwgUtil.GetStylePrecision(false);
        var item = new Autodesk.Catalyst.Components.OverlayControls.Menus.AirMenuItem { Id = Names.Commands.DimensionPrecisionCommand, Tag = chosen, IsCheckable = true, IsChecked = true };
        ((Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents)app.EventManager[Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents.EventsUniqueIdentifier]).FireItemSelected(item);
        // the value edit shows its field at the style's precision
        Assert.Equal(chosen, DoubleClick(app, document).HUDController.DimLengthEditHUDPrecision);
    }

    [Fact]
    public void EditValue_ContextMenuOverAnotherDimensionDuringTheEdit_KeepsTheEditedOne()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        var edited = SelectedDimension(document);
        var interactor = DoubleClick(app, document);
        // while the edit runs, the user opens the context menu over another editable dimension (raised as 052's
        // FireQueryEvent does): the edit stays on its own dimension
        document.SelectionSet.Clear();
        var other = SelectedDimension(document);
        var ask = (CtxMenuCmdQueryHandler)typeof(CtxMenuManager).GetField("OnCtxMenuCmdQuery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        ask(new CtxMenuCmdQuery(document.SelectionSet));
        Assert.NotSame(edited, other);
        Assert.Same(edited, interactor.Dimension);
    }

    // two edges of a body of the component (the root's by default; the body plug-in holds them)
    static PathedObject[] TwoEdges(FreewayDocument document, out FreewayBody body, out Autodesk.Catalyst.Components.Body.Objects.Payload payload, FreewayComponent component = null)
    {
        component = component ?? document.RootComponent;
        body = new FreewayBody(component.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 1)) };
        component.Bodies.Add(body);
        payload = new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 0, 0, 0, 0, 1, 0, 1, 0, 0, 1, 1, 0 });
        body.Payloads.Add(payload);
        var edges = new PathedObject[2];
        foreach (int i in new[] { 0, 1 })
        {
            var edge = new Autodesk.Catalyst.Components.Body.Objects.Edge(payload, new[] { 2 * i, 2 * i + 1 }, new LineSeg3d(new Point3d(i, 0, 0), new Point3d(i, 1, 0))) { ProviderInformation = new FreewayProviderInformationForEdge(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(3, 3 + i)) };
            body.Edges.Add(edge);
            edges[i] = new PathedObject(edge);
        }
        return edges;
    }

    [Fact]
    public void AnnotationCommands_RunByName_OnAModelDocument()
    {
        Application app = Start();
        Assert.Equal(7, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(AnnotationCommandPlugIn).Assembly));
        Assert.True(app.ControlManager.ControlContexts.Contains("FreewayAnnotationCommandPlugIn"));
        FreewayDocument document = ModelDocument(app);

        // dimension: a post-selection interactor taking two picks and the cursor's inference (the body plug-in holds the
        // picked edges)
        app.CommandManager.Commands[Names.Commands.DimensionCommand].Execute();
        var dimensionInteractor = Assert.IsType<Freeway3DADimensionCommandInteractor>(document.Interactors.ActiveInteractor);
        Assert.Equal(2, dimensionInteractor.CommandStates.OfType<SelectionCommandState>().Single().MaximumSelectionAllowed);
        Assert.Single(dimensionInteractor.CommandStates.OfType<InferenceCommandState>());
        // two picked edges of a body: 024's drawing library (native stand-in) finds them neither colinear nor on one
        // circle, and knows no plane their projections fit (no edge geometry), so no dimension is made
        var picks = dimensionInteractor.CommandStates.OfType<SelectionCommandState>().Single();
        PathedObject[] edges = TwoEdges(document, out FreewayBody body, out var payload);
        foreach (PathedObject edge in edges)
            picks.Select(edge, null);
        Assert.Same(dimensionInteractor, document.Interactors.ActiveInteractor);
        Assert.Empty(document.RootComponent.FreewayDimensions);
        // the cursor over a circular edge: 024 finds it projecting to no circle on its own plane (no edge geometry), so
        // it is no dimension's edge and is not highlighted for a pick
        var arc = new Autodesk.Catalyst.Components.Body.Objects.Edge(payload, new[] { 0, 1 }, new CircArc3d(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 1)) { ProviderInformation = new FreewayProviderInformationForEdge(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(3, 5)) };
        body.Edges.Add(arc);
        var hovered = new PathedObject(arc);
        document.HighlightSet.Add(hovered);
        dimensionInteractor.CommandStates.OfType<InferenceCommandState>().Single().Hover(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, document, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 10, 10, 0)), new Autodesk.Catalyst.Components.Framework.Selections.Selection(hovered));
        Assert.DoesNotContain(hovered, document.HighlightSet);
        dimensionInteractor.CancelAndEndCommand();

        // annotation plane (registered by the plug-in, as its siblings): its interactor takes a face or work plane
        app.CommandManager.Commands[Names.Commands.AnnotationPlaneCommand].Execute();
        Assert.Equal("AnnotationPlaneCmdInteractor", document.Interactors.ActiveInteractor.GetType().Name);
        ((FreewayCmdInteractor)document.Interactors.ActiveInteractor).CancelAndEndCommand();

        // dimension style from the ISO ribbon entry: the selected dimension's style in the drawing, its index, a redraw
        var dimension = new Freeway3DADimension { Document = document, DimensionHandle = 7, Value = 5 };
        document.SelectionSet.Add(new PathedObject(dimension));
        RibbonControlButton iso = new ControlContexts().Create("AnnotationTest").ControlDefinitions.CreateRibbonControlButton(Names.Commands.DimensionStyleCommand);
        iso.Text = "ISO";
        app.CommandManager.Commands[Names.Commands.DimensionStyleCommand].Execute(iso);
        Assert.Equal("AIF_ISO", document.GetDimensionStyle(7));
        Assert.Equal(1, dimension.DimensionStyleNameIndex);
        Assert.Equal(1, document.CurrentDimensionNameIndex);
        Assert.Equal(1, dimension.GraphicsUpdates);
    }

    // the dimension command placing a dimension on a plane made for it, as 089's create request adds them (here its edge
    // lookup stops at the kernel stand-in, so the interactor is handed the dimension the request would give it; the
    // drawing erases a handle once)
    private static Freeway3DADimensionCommandInteractor PlacingADimension(Application app, ulong handle, out FreewayDocument document, out FreewayAnnotationPlane plane)
    {
        document = ModelDocument(app);
        app.CommandManager.Commands[Names.Commands.DimensionCommand].Execute();
        var interactor = Assert.IsType<Freeway3DADimensionCommandInteractor>(document.Interactors.ActiveInteractor);
        plane = new FreewayAnnotationPlane { Location = new BoundedPlane(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)) };
        var dimension = new Freeway3DATwoLineLinearDim { Document = document, DimensionHandle = handle, AnnotationPlane = plane, ComponentDefinition = document.RootComponent };
        document.RootComponent.AnnotationPlanes.Add(plane);
        plane.AddFreeway3DADimension(dimension);
        document.RootComponent.AddDimension(dimension);
        typeof(Freeway3DADimensionCommandInteractor).GetField("mDimension", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(interactor, dimension);
        return interactor;
    }

    [Fact]
    public void Esc_InTheDocumentsView_WhilePlacingADimension_RemovesItAndItsPlane_AndEndsTheCommand()
    {
        Application app = Start();
        var interactor = PlacingADimension(app, 47, out FreewayDocument document, out FreewayAnnotationPlane plane);

        // the user presses Esc in the document's view
        foreach (string handler in new[] { "OnKeyDown", "OnKeyUp" })
            typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(document.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Escape) });
        Assert.Empty(document.RootComponent.Dimensions);
        Assert.Empty(plane.Freeway3DADimensions);
        Assert.Empty(document.RootComponent.AnnotationPlanes);
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void Dimension_CancelChosenOnTheCommandsMarkingMenu_RemovesItAndEndsTheCommand()
    {
        Application app = Start();
        var interactor = PlacingADimension(app, 48, out FreewayDocument document, out FreewayAnnotationPlane plane);

        // the menu gesture in the view (raised as its window does): 054's manager shows the command menu, on which the
        // user picks Cancel; the command's override removes the dimension being placed and the command layer cancels
        // and ends the command
        var events = (Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents)app.EventManager[Autodesk.Catalyst.Components.OverlayControls.Events.AirMenuEvents.EventsUniqueIdentifier];
        Assert.True(events.FireQueryMarkingMenuPermitted(new Autodesk.Catalyst.Components.OverlayControls.MarkingMenuQueryContext(document, new System.Drawing.Point(10, 10))));
        events.FireInvokeMarkingMenu(document, new System.Drawing.Point(10, 10), document.DefaultWindow);
        var plugIn = app.PlugIns.OfType<Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.PlugIn.MarkingMenuPlugIn>().Single();
        var manager = (Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Manager.FwMarkingMenuControlManager)plugIn.GetType().GetField("mMgr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(plugIn);
        var menu = Assert.IsType<Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.FwCmdMarkingMenu>(manager.Menus.Values.Single(m => m.IsShown));
        menu.ChooseSlot(menu.Slots.Single(s => s.Value == Names.MarkingMenuNames.CancelItem).Position);
        Assert.Empty(document.RootComponent.Dimensions);
        Assert.Empty(plane.Freeway3DADimensions);
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void ContextMenu_OffersPrecisionAndLock_LockRunsThroughTheKernelStandIns_NothingLocked()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        var plane = new FreewayAnnotationPlane { Location = new BoundedPlane(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)) };
        var dims = new ulong[] { 7, 8 }.Select(h => new Freeway3DATwoLineLinearDim { Document = document, DimensionHandle = h, Value = h, AnnotationPlane = plane, ComponentDefinition = document.RootComponent }).ToList();
        foreach (var dim in dims)
        {
            dim.ReferencedEdges.Add(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 1));
            dim.ReferencedEdges.Add(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 2));
        }
        // 052's context menu asks the commands what they offer for the selection (raised as its FireQueryEvent does)
        var ask = (CtxMenuCmdQueryHandler)typeof(CtxMenuManager).GetField("OnCtxMenuCmdQuery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        // one dimension: the precision entry reads the style's precision from 025's drawing library (its native stand-in)
        document.SelectionSet.Add(new PathedObject(dims[0]));
        ask(new CtxMenuCmdQuery(document.SelectionSet));

        // two unlocked dimensions: the lock entry is offered (as "lock"); its menu item runs the command, whose
        // relationship request (082) goes to 019's kernel modification (native stand-ins: no change, 036's name manager
        // names nothing) and the assembly solve: the kernel holds no edges, so no dimension gets locked
        document.SelectionSet.Add(new PathedObject(dims[1]));
        ask(new CtxMenuCmdQuery(document.SelectionSet));
        app.CommandManager.Commands[Names.Commands.LockDimensionCommand].Execute();
        Assert.False(dims[0].Locked);
        Assert.False(dims[1].Locked);
    }

    [Fact]
    public void Reposition_AfterTwoSelectUnselectRounds_ADragMovesTheDimensionOnce()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        var dimension = SelectedDimension(document);
        // its display: a node whose last child shows its text
        var graphics = new Group((IStorageProvider)null);
        graphics.AddNode(new Instance(new Autodesk.Catalyst.Components.Display.Geometry.Text((IStorageProvider)null, "5")));
        dimension.GraphicsCache = graphics;
        // the select command picks the dimension and lets it go twice, then picks it again: each pick adds a reposition
        // manipulator, each unselect clears them
        var events = app.EventManager.SelectionEvents;
        var picked = new Autodesk.Catalyst.Components.Framework.Selections.Selection(new PathedObject(dimension));
        foreach (int round in new[] { 0, 1 })
        {
            events.FireSelect(new SelectionEventContext(app, document, picked));
            events.FireUnSelect(new SelectionEventContext(app, document, picked));
        }
        events.FireSelect(new SelectionEventContext(app, document, picked));

        // the view shows 32 by 24 units, looking down z onto the dimension's plane; the select command drags the
        // dimension, held away from its text: one manipulator moves it once, its text to the point under the pointer
        var view = document.ActiveModelSheet.Scene.View;
        view.Width = 32;
        view.Height = 24;
        Func<int, DragEventContext> at = x => new DragEventContext(app, document, picked,
            new MouseEventContext(app, document, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, 120, 0)));
        events.DragTargets.Add(picked);
        events.FireDragBegin(at(260));
        events.FireDragMove(at(280));
        Point3d under = Point3d.kOrigin;
        view.GetPickRay(280, 120, 1.0).intersectWith(new Plane(Point3d.kOrigin, Vector3d.kAxisZ), ref under);
        Assert.True(dimension.PointOnDimension.isEqualTo(under));
    }

    [Fact]
    public void Dimension_TwoEdgesSelected_Apply_KeepsTheTwoPicks()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        // two edges selected before the command: its pick state takes them up
        foreach (PathedObject edge in TwoEdges(document, out _, out _))
            document.SelectionSet.Add(edge);
        app.CommandManager.Commands[Names.Commands.DimensionCommand].Execute();
        var interactor = Assert.IsType<Freeway3DADimensionCommandInteractor>(document.Interactors.ActiveInteractor);
        var picks = interactor.CommandStates.OfType<SelectionCommandState>().Single().GetSelectionSet();
        var picked = picks.ToList();
        // applying narrows the pick filter to faces: the command keeps each pick with its pick item and puts it back
        interactor.Apply();
        Assert.Equal(picked, picks.ToList());
    }

    [Fact]
    public void Dimension_TwoEdgesSelectedBeforeIt_ItsStateStartsWithThem_TheCommandHoldsBothEdges()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        PathedObject[] edges = TwoEdges(document, out _, out _);
        foreach (PathedObject edge in edges)
            document.SelectionSet.Add(edge);

        // the pick state starts with the two edges taken up: the command takes them as its dimension's edges (024's native
        // stand-in knows no plane their projections fit, so no dimension request is made of them)
        app.CommandManager.Commands[Names.Commands.DimensionCommand].Execute();
        var interactor = Assert.IsType<Freeway3DADimensionCommandInteractor>(document.Interactors.ActiveInteractor);
        var held = typeof(Freeway3DADimensionCommandInteractor).GetField("mEdges", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(interactor);
        Assert.Equal(edges.Select(e => e.Object), ((System.Collections.IEnumerable)held).Cast<object>());
    }

    [Fact]
    public void Dimension_TwoEdgesPickedOneAtATime_Apply_KeepsBoth_ThePickPutBackIsOnTheEdge()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        // A's two edges (x=0 and x=1 in A) in A:1, placed at (10,0,0), picked one after the other in the command
        var a = new FreewayComponent(document);
        var a1 = new FreewayComponentInstance { Child = a, Parent = document.RootComponent, Visible = true, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        document.RootComponent.ReferencedComponentInstances.Add(a1);
        var edges = TwoEdges(document, out _, out _, a);
        app.CommandManager.Commands[Names.Commands.DimensionCommand].Execute();
        var interactor = Assert.IsType<Freeway3DADimensionCommandInteractor>(document.Interactors.ActiveInteractor);
        var state = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        var picked = edges.Select(e => new PathedObject(new object[] { document.Sheet3D.Model.ComponentInstance, a1, e.Object })).ToList();
        foreach (PathedObject edge in picked)
            state.Select(edge, null);

        // applying puts each pick back with a pick made on it: the second edge's lies on it, at x=11 as placed
        interactor.Apply();
        var picks = (FreewaySelectionSet)state.GetSelectionSet();
        Assert.Equal(picked, picks.ToList());
        var pick = picks.GetPickItem(picked[1]);
        Assert.True(((Autodesk.Catalyst.Components.Body.Objects.Edge)picked[1].Object).Curve.isOn(pick.Point));
        Assert.Equal(11, pick.PointWorld.x, 9);
    }
}
