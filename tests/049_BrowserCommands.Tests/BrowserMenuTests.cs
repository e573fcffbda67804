using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The modeller's start behind its check (../ModellerStart.cs) with the commands plug-in (113), whose ribbon controls the
// browser's (016) menus offer, and the plug-ins whose commands its ribbon binds (as tests/113 starts); the document's
// window draws as the program draws it, the browser's trees over it.
public class BrowserMenuTests
{
    [Fact]
    public void BrowserMenu_DeleteOnAComponentAndInTheFavourites_ReachesDeleteWithTheNodesPath_RemoveTakesAnItemOutOfItsFolder()
    {
        var app = Start();
        // a document whose root holds a body and a part with a body of its own, both in a favourites folder, added as the
        // framework adds a document made elsewhere
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        var root = (FreewayComponent)doc.RootComponent;
        var body = new FreewayBody(root.Bodies) { FreewayName = "Body1", BodyType = FreewayBodyType.Solid };
        root.Bodies.Add(body);
        var part = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(part);
        var partBody = new FreewayBody(((FreewayComponent)part.Child).Bodies) { FreewayName = "Body2", BodyType = FreewayBodyType.Solid };
        ((FreewayComponent)part.Child).Bodies.Add(partBody);
        var folder = new FreewayFavorites();
        doc.Favorites.Add((Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject)folder);
        folder.Add(body);
        folder.Add(part);
        app.Documents.Add(doc, true);
        var browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        BrowserNode inFolder = browser.FavoriteFolders.TopComponent.Children.Single();

        // the body's menu in the folder offers Remove from Favourites in Delete's place: 049's command takes it out
        Choose(app, doc, inFolder.Children.Single(n => n.ModelObject.Object == body), "RemoveFromFavoritesCommand");
        Assert.Equal(new object[] { part }, folder.BrowseableObjects());

        // Delete from the part's menu, then from the menu of its body in the favourites: each reaches the Delete command
        // with the node's path in the selection
        foreach (BrowserNode node in new[] { browser.AssemblyTree.TopComponent.Children.Single(n => n.ModelObject.Object == part),
            inFolder.Children.Single(n => n.ModelObject.Object == part).Children.Single(n => n.ModelObject.Object == partBody) })
        {
            Choose(app, doc, node, "DeleteCommand");
            Assert.Contains(node.MakePathedObject().ToArray(), doc.SelectionSet.Select(p => p.ToArray()));
        }
    }

    [Fact]
    public void BrowserMenu_DeleteOnAPartSelectedElsewhere_TheTopRowClicked_BothRowsSelected_DeleteGetsThePartsPathOnly()
    {
        var app = Start();
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        doc.DocDisplayName = "Assembly";
        var root = (FreewayComponent)doc.RootComponent;
        var part = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(part);
        app.Documents.Add(doc, true);
        BrowserTree tree = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree;
        BrowserNode partNode = tree.TopComponent.Children.Single(n => n.ModelObject.Object == part);

        // the top row clicked in the browser, then the part selected by a path of its objects made before the menu makes its
        // own; the window draws
        var row = tree.TopComponent.CaptionGadget.Extents;
        app.EventManager.MouseEvents.FireMove(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, row.X + 2, row.Y + 2, 0)));
        app.EventManager.MouseEvents.FireClick(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, row.X + 2, row.Y + 2, 0)));
        doc.SelectionSet.Add(partNode.MakePathedObject());
        doc.Draw();
        Assert.True(tree.TopComponent.HasObjectSelected && partNode.HasObjectSelected);

        // Delete from the part's menu: the selection Delete works on holds the part's path once, not the top's
        Choose(app, doc, partNode, "DeleteCommand");
        Assert.Equal(new[] { partNode.MakePathedObject().ToArray() }, doc.SelectionSet.Select(p => p.ToArray()));
    }

    [Fact]
    public void BrowserDrag_EachMoveDrawsTheGhost_OverARowBetweenRowsAndOutside()
    {
        var app = Start();
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        var a = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        var b = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(a);
        doc.RootComponent.ReferencedComponentInstances.Add(b);
        app.Documents.Add(doc, true);
        BrowserTree tree = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree;
        var icon = tree.TopComponent.Children.Single(n => n.ModelObject.Object == a).TypeGadget.Extents;
        System.Drawing.Rectangle row = tree.TopComponent.Children.Single(n => n.ModelObject.Object == b).BoundingBox;
        System.Func<int, int, System.Windows.Forms.MouseButtons, MouseEventContext> at = (x, y, button) =>
            new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(button, 1, x, y, 0));

        // A's icon taken (as 050's drag takes it), then moved over B's row, onto its lower edge, outside the browser
        app.EventManager.MouseEvents.FireMove(at(icon.X + 2, icon.Y, System.Windows.Forms.MouseButtons.None));
        app.EventManager.SelectionEvents.FireDragBegin(new DragEventContext(app, doc, null, at(icon.X + 2, icon.Y, System.Windows.Forms.MouseButtons.Left)));
        var drawn = new[] { new System.Drawing.Point(row.X + 2, row.Y + row.Height / 2), new System.Drawing.Point(row.X + 2, row.Bottom), new System.Drawing.Point(900, 900) }.Select(p =>
        {
            app.EventManager.SelectionEvents.FireDragMove(new DragEventContext(app, doc, null, at(p.X, p.Y, System.Windows.Forms.MouseButtons.Left)));
            return tree.DragDisplayList.Count;
        }).ToArray();

        // each draws A's highlight, the ghost's box, icon and caption (its blank and its text), and over B a drop marker
        Assert.Equal(new[] { 6, 6, 5 }, drawn);
    }

    // The modeller's start with the plug-ins named above
    internal static ModellerApplication Start()
    {
        return ModellerStart.Run(new[] {
            typeof(Autodesk.Catalyst.Freeway.UI.AnnotationCommands.AnnotationCommandPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.BrowserCommands.BrowserCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.ClipboardCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ImageCommands.ImageCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.ViewLayoutCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.RelationshipCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.ComponentsCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.SurfaceCommands.SurfaceCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.WorkGeometryCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.Commands.PlugIn.Globals) }.Select(t => t.Assembly.Location).ToArray());
    }

    // the node's browser menu (016), as a right-click opens it (its release lets it stay) and the release of the
    // item's click closes it (as tests/113 chooses)
    static void Choose(ModellerApplication app, FreewayDocument doc, BrowserNode node, string command)
    {
        var browser = node.Browser.BrowserControl;
        browser.BrowserContextMenu.ShowContextMenu(node, new System.Drawing.Point(10, 10), true, null);
        app.EventManager.MouseEvents.FireUp(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, 10, 10, 0)));
        var item = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<BrowserCtxMenuWindow>().Single().ControlView.OfType<Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemButton>().Single(b => b.UniqueIdentifier == command);
        item.OnClick(new PathedObject(item));
        app.EventManager.MouseEvents.FireUp(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 10, 10, 0)));
    }
}
