using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

// The modeller's start runs the browser plug-in behind the product's time-out check (../ModellerStart.cs; the
// start's folder holds the display, body, objects and browser plug-ins): when a modeller document opens, the
// browser lists the document's objects under the document's top node.
public class BrowserTests
{
    [Fact]
    public void FileNew_FromTheStart_TheBrowserShowsTheNewDocumentsTree()
    {
        var app = ModellerStart.Run();

        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();

        var doc = (FreewayDocument)app.ActiveDocument;
        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        Assert.Same(doc.Sheet3D.Model.ComponentInstance, browser.AssemblyTree.TopComponent.ModelObject.Object);
    }

    [Fact]
    public void DocumentActivated_TheBrowserFollowsTheUsersViewSetting()
    {
        var app = ModellerStart.Run();
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        var first = (FreewayDocument)app.ActiveDocument;
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        BrowserTree tree = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(first).AssemblyTree;
        Assert.True(tree.IsShowing());

        // the user hides the browser, then goes back to the first document: its tree follows
        ((Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings.ViewSettings)app.FreewayViewSettings).ShowBrowser = false;
        app.SetActiveDocument(first);

        Assert.False(tree.IsShowing());
    }

    [Fact]
    public void DocumentOpened_BrowserListsTheDocumentsObjects()
    {
        var app = ModellerStart.Run();

        // a document of the start's type whose root holds what an opened file put there (the objects' stand-ins tell
        // the browser of no later additions), added as the framework adds a document made elsewhere
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        doc.DocDisplayName = "Part1";
        var root = (FreewayComponent)doc.RootComponent;
        root.Features.Add(new FreewayFeature { FreewayDisplayName = "Extrude1", Component = root });
        root.Bodies.Add(new FreewayBody(root.Bodies) { FreewayName = "Body1" });
        root.Sketches.Add(new Sketch(root.Sketches, 0) { FreewayDisplayName = "Sketch1" });
        app.Documents.Add(doc, true);

        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        BrowserNode top = browser.AssemblyTree.TopComponent;
        Assert.Equal("Part1", top.Name);
        Assert.Equal(new[] { "Body1", "Sketch1", "Extrude1" }, top.Children.Select(n => n.Name));
        Assert.IsType<BrowserFeatureNode>(top.Children.Last());
    }

    [Fact]
    public void ConstraintsContextMenu_EditOpensItsEditorOnItsMates_SuppressSuppressesIt()
    {
        var app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        // a flush constraint of the root between work planes of its two parts, shown in the browser
        var root = (FreewayComponent)doc.RootComponent;
        var p1 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, Visible = true };
        var p2 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(p1);
        root.ReferencedComponentInstances.Add(p2);
        var planeA = new FreewayWorkPlane((FreewayComponent)p1.Child, null);
        var planeB = new FreewayWorkPlane((FreewayComponent)p2.Child, null);
        var constraint = new FreewayAssyConstraint(new FreewayTrackWorkGeometry(planeA, new FreewayOccurrencePath(new PathedObject(p1))),
            new FreewayTrackWorkGeometry(planeB, new FreewayOccurrencePath(new PathedObject(p2))), new FreewayAssyAlignData(null, FreewayAssyData.AssySenseType.Flush, 0), root);
        root.AssyConstraints.AddAssyConstraint(constraint, false);
        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        BrowserNode node = BrowserNodesFactory.Create(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.AssyConstraint, browser.AssemblyTree, "Flush1", new PathedObject(constraint));
        browser.AssemblyTree.TopComponent.AddChild(node);
        System.Action<string> choose = command =>
        {
            browser.BrowserContextMenu.ShowContextMenu(node, new Point(10, 10), false, null);
            var item = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<BrowserCtxMenuWindow>().Single().ControlView.OfType<ContextMenuItemButton>().Single(b => b.UniqueIdentifier == command);
            item.OnClick(new PathedObject(item));
        };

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
    public void FileClose_FromTheStart_TheBrowserAndTheThumbnailGoWithTheDocument()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        var first = app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var second = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        // the document selector (056) as the status bar (057) makes it
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();
        Assert.Equal(2, selector.Items.Count);

        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandFileClose].Execute();

        Assert.Null(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(second));
        Assert.Same(first, app.ActiveDocument);
        Assert.Same(first, ((Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelectorItem)selector.Items.GetItem(0)).Document);
        Assert.Equal(1, selector.Items.Count);
    }
}
