using System;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Xunit;
using Objects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The modeller's start stops at its time-out date (100), so the test begins behind it (../ModellerStart.cs): the
// start loads the commands plug-in (113) with the plug-ins whose commands its ribbon binds; its plug-ins folder holds
// the application commands (048) and the stand-in of the modeller's lost command plug-ins. The start reports
// ready once, which builds the ribbon (once a process: the plug-in keeps that in a static flag), so the tests share
// one start.
public class UICommandsTests
{
    static readonly Lazy<ModellerApplication> sApplication = new Lazy<ModellerApplication>(Start);

    static ModellerApplication Start()
    {
        return ModellerStart.Run(new[] {
            typeof(Autodesk.Catalyst.Freeway.UI.AnnotationCommands.AnnotationCommandPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.BrowserCommands.BrowserCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.ClipboardCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ImageCommands.ImageCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.ViewLayoutCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.RelationshipCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.ComponentsCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.SurfaceCommands.SurfaceCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.WorkGeometryCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.Commands.PlugIn.Globals) }.Select(t => t.Assembly.Location).ToArray());
    }

    [Fact]
    public void Ready_AddsTheHomeAndViewPagesOnce_WithTheirGroupsBoundToTheCommands()
    {
        ModellerApplication application = sApplication.Value;

        // the start reported ready; ready again adds no page twice
        application.ApplicationEvents.FireReady(new ApplicationEventContext(application, application, EventContextTiming.After));

        RibbonPage home = application.ControlManager.Ribbon.Pages.Cast<RibbonPage>().Single(p => p.UniqueIdentifier == "Catalyst-Page-Model-Home");
        Assert.Equal(new[] { "Group-Mode", "Group-Draw", "Group-Solid", "Fusion Surfaces", "Group-FormEdit", "Group-Construction" },
            home.Groups.Cast<RibbonPageGroup>().Take(6).Select(g => g.UniqueIdentifier).ToArray());
        RibbonPageGroup surfaces = home.Groups.Cast<RibbonPageGroup>().Single(g => g.UniqueIdentifier == "Fusion Surfaces");
        RibbonControlButton thicken = surfaces.Controls.Cast<RibbonControl>().OfType<RibbonControlButton>().Single(b => b.UniqueIdentifier == "ThickenCommand");
        Assert.Same(application.CommandManager.Commands["ThickenCommand"], thicken.Handler);
        Assert.Single(application.ControlManager.Ribbon.Pages.Cast<RibbonPage>(), p => p.UniqueIdentifier == "Catalyst-Page-Model-View");
    }

    [Fact]
    public void SelectingAComponentInstance_OffersTheComponentSelectionCategory()
    {
        ModellerApplication application = sApplication.Value;
        var selection = new SelectionSet();
        selection.Add(new PathedObject(new Autodesk.Catalyst.Components.Model.Objects.ComponentInstance()));
        var query = new SelectionEventQueryRibbonCategoriesContext(application, selection);

        application.EventManager.SelectionEvents.FireQueryRibbonCategories(query);

        Assert.Equal("Catalyst-Selection-Component", Assert.IsType<RibbonPageCategory>(query.PageCategories.Single()).UniqueIdentifier);
    }

    [Fact]
    public void ConstraintsContextMenu_EditOpensItsEditorOnItsMates_SuppressSuppressesIt()
    {
        ModellerApplication app = sApplication.Value;
        var doc = (Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        // a flush constraint of the root between work planes of its two parts; the browser (016) lists it in the root's
        // constraints folder when it is added
        var root = (Objects.FreewayComponent)doc.RootComponent;
        var p1 = new Objects.FreewayComponentInstance { Child = new Objects.FreewayComponent(doc), Parent = root, Visible = true };
        var p2 = new Objects.FreewayComponentInstance { Child = new Objects.FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(p1);
        root.ReferencedComponentInstances.Add(p2);
        var planeA = new Objects.FreewayWorkPlane((Objects.FreewayComponent)p1.Child, null);
        var planeB = new Objects.FreewayWorkPlane((Objects.FreewayComponent)p2.Child, null);
        var constraint = new Objects.FreewayAssyConstraint(new Objects.FreewayTrackWorkGeometry(planeA, new Objects.FreewayOccurrencePath(new PathedObject(p1))),
            new Objects.FreewayTrackWorkGeometry(planeB, new Objects.FreewayOccurrencePath(new PathedObject(p2))), new Objects.FreewayAssyAlignData(null, Objects.FreewayAssyData.AssySenseType.Flush, 0), root);
        root.AssyConstraints.AddAssyConstraint(constraint, false);
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        var node = browser.AssemblyTree.TopComponent.Children.OfType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserAssyConstraintsFolderNode>().Single().Children.Single();
        Assert.Same(constraint, node.ModelObject.Object);
        System.Action<string> choose = command =>
        {
            browser.BrowserContextMenu.ShowContextMenu(node, new System.Drawing.Point(10, 10), false, null);
            var item = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserCtxMenuWindow>().Single().ControlView.OfType<Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemButton>().Single(b => b.UniqueIdentifier == command);
            item.OnClick(new PathedObject(item));
        };

        // the constraint's context menu (016) offers 106's commands through the ribbon controls 113 made for them;
        // Edit Constraint: 106's editor starts on the constraint, its mates selected, each plane through its own part
        choose("AssyEditConstraintCommand");
        Assert.IsType<Autodesk.Catalyst.Freeway.UI.ComponentsCommands.AssyEditConstraintCommandInteractor>(doc.Interactors.ActiveInteractor);
        object top = doc.Sheet3D.Model.ComponentInstance;
        Assert.Equal(new[] { new object[] { top, p1, planeA }, new object[] { top, p2, planeB } }, doc.SelectionSet.Select(s => s.ToArray()));

        // Suppress: the constraint is suppressed
        choose("AssySuppressConstraintCommand");
        Assert.True(constraint.IsSuppressed());
    }

    [Fact]
    public void ComponentContextMenu_PasteAnswersWithAndWithoutACopy_GroundGroundsEachComponentAndReleasesAGroundedOne_PasteAddsCopiedComponents()
    {
        ModellerApplication app = sApplication.Value;
        // a document whose root places a part, added as the framework adds a document made elsewhere (016's test)
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (Objects.FreewayDocument)type.Factory.Create(type, null);
        var root = (Objects.FreewayComponent)doc.RootComponent;
        var part = new Objects.FreewayComponentInstance { Child = new Objects.FreewayComponent(doc), Parent = root, Visible = true };
        var other = new Objects.FreewayComponentInstance { Child = new Objects.FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(part);
        var third = new Objects.FreewayComponentInstance { Child = new Objects.FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(other);
        root.ReferencedComponentInstances.Add(third);
        app.Documents.Add(doc, true);
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);

        // the ribbon's Paste (113's button on 050's command): nothing copied, nothing to paste; a copied body can be pasted
        var paste = (Command)((RibbonControlButton)app.ControlManager.LookUpRibbonControlByCommand(app.CommandManager.Commands["PasteObjectsCommand"])).Handler;
        Assert.False(paste.Enabled);
        var body = new Objects.FreewayBody(root.Bodies) { BodyType = Objects.FreewayBodyType.Solid };
        root.Bodies.Add(body);
        doc.SelectionSet.Add(new PathedObject(body));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        doc.SelectionSet.Clear();
        Assert.True(paste.Enabled);

        // a component's browser menu (016, with 050's Paste) offers Ground, as a right-click opens it (its release lets it
        // stay) and the release of the item's click closes it: 106's command grounds each component, menu after menu, and
        // releases a grounded one
        System.Action<Objects.FreewayComponentInstance, string> choose = (instance, command) => Choose(app, doc, NodeOf(browser, instance), command);
        System.Action<Objects.FreewayComponentInstance> ground = instance => choose(instance, "GroundComponentCommand");
        ground(part);
        ground(other);
        Assert.True(part.Grounded && other.Grounded);
        ground(part);
        Assert.False(part.Grounded);

        // two copied components pasted from the third's browser menu (no drop point) go into it
        doc.SelectionSet.Add(new PathedObject(part));
        doc.SelectionSet.Add(new PathedObject(other));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        doc.SelectionSet.Clear();
        choose(third, "PasteObjectsCommand");
        ((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(new[] { part.Child, other.Child }, third.Child.ReferencedComponentInstances.Cast<Autodesk.Catalyst.Components.Model.Objects.ComponentInstance>().Select(i => i.Child));
    }

    static Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode NodeOf(Autodesk.Catalyst.Freeway.Components.Browser.BrowserControl browser, object instance)
    {
        return browser.AssemblyTree.TopComponent.Children.SingleOrDefault(n => n.ModelObject.Object == instance);
    }

    // the node's browser menu (016), as a right-click opens it (its release lets it stay) and the release of the
    // item's click closes it
    static void Choose(ModellerApplication app, Objects.FreewayDocument doc, Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode node, string command)
    {
        var browser = node.Browser.BrowserControl;
        browser.BrowserContextMenu.ShowContextMenu(node, new System.Drawing.Point(10, 10), true, null);
        app.EventManager.MouseEvents.FireUp(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, 10, 10, 0)));
        var item = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserCtxMenuWindow>().Single().ControlView.OfType<Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemButton>().Single(b => b.UniqueIdentifier == command);
        item.OnClick(new PathedObject(item));
        app.EventManager.MouseEvents.FireUp(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 10, 10, 0)));
    }

    [Fact]
    public void SliceGraphics_FromWorkPlanesBrowserMenus_PreviewsAndOnOkSectionsAtThePlane_ThenFromTheRibbonNone()
    {
        ModellerApplication app = sApplication.Value;
        var doc = NewDocument(app);
        var root = (Objects.FreewayComponent)doc.RootComponent;
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        var ribbonSlice = (Command)((RibbonControlButton)app.ControlManager.LookUpRibbonControlByCommand(app.CommandManager.Commands["SliceGraphicsCommand"])).Handler;
        ribbonSlice.Execute();

        // Slice from a work plane's browser menu (016, 061's command; the first ends the ribbon's waiting for a pick):
        // the plane is taken up and previewed, and OK sections the model there
        foreach (var at in new[] { new BoundedPlane(new Point3d(0, 0, 2), new Vector3d(0, 0, 1)), new BoundedPlane(Point3d.kOrigin, new Vector3d(0, 1, 0)) })
        {
            var plane = new Objects.FreewayWorkPlane(root, at);
            root.WorkFeatures.Add(plane);
            Choose(app, doc, NodeOf(browser, plane), "SliceGraphicsCommand");
            var slice = Assert.IsType<Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.SliceGraphicsInteractor>(doc.Interactors.ActiveInteractor);
            var preview = new Autodesk.Catalyst.Components.Display.Scene.Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null);
            var status = new Objects.FreewayStatus();
            slice.CreateGraphicalRepresentation(preview, ref status);
            Assert.NotEmpty(preview.Attributes);

            slice.ApplyAndEndCommand();
            Objects.FreewaySectionPlane section = root.FreewaySectionGroup.Last();
            Assert.Equal(0, new Vector3d(at.pointOnPlane, section.Position).dotProduct(at.normal), 9);
            Assert.Equal(0, section.Normal.crossProduct(at.normal).length(), 9);
        }

        // then the ribbon's Slice (113's button), nothing picked (the sliced plane is no longer selected): OK makes no
        // section plane
        ribbonSlice.Execute();
        Assert.IsType<Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.SliceGraphicsInteractor>(doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(2, root.FreewaySectionGroup.Count);
    }

    static Objects.FreewayDocument NewDocument(ModellerApplication app)
    {
        return (Objects.FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    [Fact]
    public void NewComponentTwice_FromTheTopNodesMenu_EachGetsAShownNodeWhoseMenuGroundsIt_FromTheRibbonUnderTheSelection_HHidesAndShows()
    {
        ModellerApplication app = sApplication.Value;
        var doc = NewDocument(app);
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);

        // 106's New Component from the top node's menu, twice: the browser lists each new component
        Choose(app, doc, browser.AssemblyTree.TopComponent, "NewComponentCommand");
        Choose(app, doc, browser.AssemblyTree.TopComponent, "NewComponentCommand");
        var made = doc.RootComponent.ReferencedComponentInstances.Cast<Objects.FreewayComponentInstance>().ToArray();
        Assert.Equal(2, made.Length);
        Assert.True(made.All(i => i.Visible && NodeOf(browser, i).Visible));

        foreach (var instance in made)
            Choose(app, doc, NodeOf(browser, instance), "GroundComponentCommand");
        Assert.True(made.All(i => i.Grounded));

        // the ribbon's New Component (113's button) in a second document, its top node selected in its browser, goes
        // there, not into the document of the last menu; with a component selected, into that component
        var ribbon = (Command)((RibbonControlButton)app.ControlManager.LookUpRibbonControlByCommand(app.CommandManager.Commands["NewComponentCommand"])).Handler;
        var doc2 = NewDocument(app);
        var browser2 = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc2);
        browser2.AssemblyTree.TopComponent.SelectObject();
        ribbon.Execute();
        Assert.Equal(2, doc.RootComponent.ReferencedComponentInstances.Count);
        var placed = doc2.RootComponent.ReferencedComponentInstances.Cast<Objects.FreewayComponentInstance>().Single();
        var node = NodeOf(browser2, placed);
        Assert.True(placed.Visible && node.Visible);
        node.SelectObject();
        ribbon.Execute();
        Assert.True(((Objects.FreewayComponentInstance)placed.Child.ReferencedComponentInstances.Single()).Visible);

        // 106's H in the document's view on the selected component hides it, and H again shows it
        System.Action pressH = () => typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(doc2.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.H) });
        node.SelectObject();
        pressH();
        Assert.False(node.Visible);
        pressH();
        Assert.True(node.Visible);
    }

    [Fact]
    public void NewComponent_Undone_LeavesTheBrowser()
    {
        ModellerApplication app = sApplication.Value;
        var doc = NewDocument(app);
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        Choose(app, doc, browser.AssemblyTree.TopComponent, "NewComponentCommand");
        var part = doc.RootComponent.ReferencedComponentInstances.Cast<Objects.FreewayComponentInstance>().Single();
        Assert.NotNull(NodeOf(browser, part));

        // Undo removes the new component (the delete the request's undo makes), and its node with it
        app.CommandManager.Commands["Undo"].Execute();

        Assert.Empty(doc.RootComponent.ReferencedComponentInstances);
        Assert.Null(NodeOf(browser, part));
    }

    [Fact]
    public void NewCanvas_GetsItsNodeInTheCanvasesFolder()
    {
        ModellerApplication app = sApplication.Value;
        var doc = NewDocument(app);
        var browser = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);

        // 058's New Canvas places the canvas, then stops at its option page (WPF)
        Assert.Throws<System.IO.FileNotFoundException>(() => app.CommandManager.Commands["CommandNewCanvas"].Execute());

        var canvas = ((Objects.FreewayComponent)doc.RootComponent).Images.ImageList.Single();
        var nodes = new Set<Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode>();
        browser.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(canvas, nodes);
        Assert.IsType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserCanvasesNode>(Assert.IsType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserCanvasNode>(nodes.Single()).Parent);
    }

    [Fact]
    public void NewWorkPlane_AndASketchOnIt_GetTheirNodes()
    {
        ModellerApplication app = sApplication.Value;
        var doc = NewDocument(app);
        var root = (Objects.FreewayComponent)doc.RootComponent;
        var top = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent;

        // 139's work plane through two crossing work axes
        app.CommandManager.Commands["TwoAxisWorkPlaneCommand"].Execute();
        var selection = (Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState)((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).CommandStates.Single(s => s is Autodesk.Catalyst.Freeway.CommandFramework.SelectionCommandState);
        selection.Select(new PathedObject(new Objects.FreewayWorkAxis(root, new Autodesk.Catalyst.Components.Core.Math.Line3d(new Autodesk.Catalyst.Components.Core.Math.Point3d(0, 0, 2), new Autodesk.Catalyst.Components.Core.Math.Vector3d(1, 0, 0)))), null);
        selection.Select(new PathedObject(new Objects.FreewayWorkAxis(root, new Autodesk.Catalyst.Components.Core.Math.Line3d(new Autodesk.Catalyst.Components.Core.Math.Point3d(3, 0, 2), new Autodesk.Catalyst.Components.Core.Math.Vector3d(0, 1, 0)))), null);
        var plane = root.WorkFeatures.Cast<object>().OfType<Objects.FreewayWorkPlane>().Single();
        Assert.IsType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserWorkPlaneNode>(NodeOf(top.Browser.BrowserControl, plane));

        // a sketch started on the plane (137's request): the first sketch of the component brings its sketches group
        var status = new Objects.FreewayStatus();
        doc.ProcessChangeRequest(new Autodesk.Catalyst.Freeway.Components.SketchingRequests.StartSketchRequest(new PathedObject(plane), doc, new Autodesk.Catalyst.Components.Core.Math.Point3d(0, 0, 2)), ref status);
        var sketch = root.Sketches.Cast<Objects.Sketch>().Single();
        Assert.Same(sketch, Assert.IsType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserSketchGroupNode>(NodeOf(top.Browser.BrowserControl, root.Sketches)).Children.Single().ModelObject.Object);
    }
}
