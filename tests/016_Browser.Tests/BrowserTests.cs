using System.Linq;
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

        // a document of the start's type whose root holds what an opened file put there, added as the framework adds
        // a document made elsewhere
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
        Assert.Equal(new[] { "Origin", "Body1", "Sketches", "Extrude1" }, top.Children.Select(n => n.Name));
        Assert.Equal("Sketch1", Assert.IsType<BrowserSketchGroupNode>(top.Children.ElementAt(2)).Children.Single().Name);
        Assert.IsType<BrowserFeatureNode>(top.Children.Last());
    }

    [Fact]
    public void FileClose_FromTheStart_TheFrameTheBrowserAndTheThumbnailGoWithTheDocument()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        var first = app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var second = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        // the document selector (056) as the status bar (057) makes it
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();
        Assert.Equal(2, selector.Items.Count);
        var frame = (System.Windows.Forms.Form)second.DefaultWindow.ClientWindow.Parent;

        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandFileClose].Execute();

        Assert.Null(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(second));
        Assert.True(frame.IsDisposed);
        Assert.Same(first, app.ActiveDocument);
        Assert.Same(first, ((Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelectorItem)selector.Items.GetItem(0)).Document);
        Assert.Equal(1, selector.Items.Count);
    }

    [Fact]
    public void RenameTheTopNode_TheBrowserAndTheDocumentSelectorShowTheNewName()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        BrowserNode top = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent;
        // the document selector (056) as the status bar (057) makes it
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();
        var thumbnail = ((Autodesk.Catalyst.UI.Common.HUDs.DocSelector.SelectorItemHud)selector.Items.GetItem(0).ItemHUD).GetHUDBaseItem();
        var image = thumbnail.ImageForHighlight;

        // 106's Rename on the top node, as the browser's name editor ends with Enter
        app.CommandManager.Commands["RenameObjectCommand"].Execute(new object[] { null, null, top.ModelObject });
        ((Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates.RenameObjectCmdState)((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).CommandStates.Single()).EndEdit("Assembly", true);

        Assert.Equal("Assembly", top.Name);
        // the selector heard of it (the browser-object events): the thumbnail is drawn again with the new name
        Assert.NotSame(image, thumbnail.ImageForHighlight);
    }
}
