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
        var app = ModellerStart.Run(new[] {
            typeof(Autodesk.Catalyst.Freeway.UI.AnnotationCommands.AnnotationCommandPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.BrowserCommands.BrowserCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.ClipboardCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ImageCommands.ImageCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.ViewLayoutCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.RelationshipCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.ComponentsCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.SurfaceCommands.SurfaceCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.WorkGeometryCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.Commands.PlugIn.Globals) }.Select(t => t.Assembly.Location).ToArray());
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
