using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands;
using Xunit;

// The modeller's start behind its check (../ModellerStart.cs) with the objects, body, display, controls,
// browser (016) and browser-command plug-ins; the favourite and group commands run by name on the start's new
// document (View Browser: ViewBrowserTests).
public class BrowserCommandsTests
{
    [Fact]
    public void BrowserCommands_RunByName_OnAnOpenDocument()
    {
        var app = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(BrowserCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);

        // the part gets a feature and two surface groups, a surface body in the first
        var root = (FreewayComponent)doc.RootComponent;
        var feature = new FreewayFeature { FreewayDisplayName = "Extrude1", Component = root };
        root.Features.Add(feature);
        var groupA = new FreewaySurfaceGroup();
        var groupB = new FreewaySurfaceGroup();
        root.FreewaySurfaceGroups.Add(groupA, true);
        root.FreewaySurfaceGroups.Add(groupB, true);
        var body = new FreewayBody(root.Bodies) { BodyType = FreewayBodyType.Sheet, ASMBodyType = FreewayASMBodyType.kAcisSheetBody };
        root.Bodies.Add(body);
        groupA.Add(body, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        var commands = app.CommandManager.Commands;

        // new favourite folder under the favourites, holding the selected feature
        var featurePo = new PathedObject(feature);
        doc.SelectionSet.Add(featurePo);
        commands[Names.Commands.NewFavoriteFolderCommand].Execute(new PathedObject(doc.Favorites));
        var folder = doc.Favorites.BrowseableObjects().OfType<FreewayFavorites>().Single();
        Assert.Contains(feature, folder.BrowseableObjects());
        Assert.Empty(doc.SelectionSet);

        // remove from favourites: the clicked row leaves the folder
        commands[Names.Commands.RemoveFromFavoritesCommand].Execute(new object[] { null, new PathedObject(folder), featurePo });
        Assert.Empty(folder.BrowseableObjects());

        // move to group: the selected body goes from the first group into the second
        doc.SelectionSet.Add(new PathedObject(body));
        commands[Names.Commands.MoveToGroupCommand].Execute(new PathedObject(groupB));
        Assert.Same(groupB, body.Group);
        Assert.Contains(body, groupB.Bodies);
        Assert.Empty(groupA.Bodies);
    }

    // The start as BrowserMenuTests (113's ribbon); the favourites tree (016) follows the favourite commands and their
    // Undo / Redo.
    [Fact]
    public void FavouriteCommands_TheFavouritesTreeFollows_AndFollowsUndoRedo()
    {
        var app = BrowserMenuTests.Start();
        // a document whose root holds Body1, Extrude1 and Fillet1, Body1 in a favourites folder F
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        var root = (FreewayComponent)doc.RootComponent;
        var body = new FreewayBody(root.Bodies) { FreewayName = "Body1", BodyType = FreewayBodyType.Solid };
        root.Bodies.Add(body);
        var features = new[] { "Extrude1", "Fillet1" }.Select(n => new FreewayFeature { FreewayDisplayName = n, Component = root }).ToArray();
        foreach (var feature in features)
            root.Features.Add(feature);
        var folder = new FreewayFavorites();
        doc.Favorites.Add((IFreewayBrowserObject)folder);
        folder.Add(body);
        app.Documents.Add(doc, true);
        var top = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).FavoriteFolders.TopComponent;
        var commands = app.CommandManager.Commands;
        System.Func<object, BrowserNode> node = o => top.Children.SingleOrDefault(n => n.ModelObject.Object == o);
        System.Action followed = () =>
        {
            Assert.False(node(folder).HasChildren());
            var newFolder = doc.Favorites.BrowseableObjects().OfType<FreewayFavorites>().Single(f => f != folder);
            Assert.Equal(features, node(newFolder).Children.Select(n => n.ModelObject.Object));
        };

        // Remove from Favourites on Body1's row in F, New Favourite Folder on the favourites top with Extrude1 and Fillet1
        commands[Names.Commands.RemoveFromFavoritesCommand].Execute(new object[] { null, new PathedObject(folder), new PathedObject(body) });
        foreach (var feature in features)
            doc.SelectionSet.Add(new PathedObject(feature));
        commands[Names.Commands.NewFavoriteFolderCommand].Execute(new PathedObject(doc.Favorites));
        followed();

        // Undo twice: the new folder's node goes, Body1's row comes back; Redo twice: as after the commands
        commands["Undo"].Execute();
        commands["Undo"].Execute();
        Assert.Equal(new BrowserNode[] { node(folder) }, top.Children);
        Assert.Equal(new object[] { body }, node(folder).Children.Select(n => n.ModelObject.Object));
        commands["Redo"].Execute();
        commands["Redo"].Execute();
        followed();
    }

    // The start as BrowserMenuTests; in the favourites tree (016) BodyB's icon is dragged out of folder F1 and dropped in folder F3
    // (on F3's row): 016 cuts it and pastes it there, 050's paste runs 137's favourites request without an interactor.
    [Fact]
    public void BrowserDrag_ABodyFromOneFavouritesFolderIntoAnother_MovesIt_AsOneUndoItem_UndoPutsItBack()
    {
        var app = BrowserMenuTests.Start();
        // a document whose root holds BodyA and BodyB; New Favourite Folder on the favourites top makes F1 with BodyB, then
        // F3 with BodyA
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        var root = (FreewayComponent)doc.RootComponent;
        var bodies = new[] { "BodyA", "BodyB" }.Select(n => new FreewayBody(root.Bodies) { FreewayName = n, BodyType = FreewayBodyType.Solid }).ToArray();
        foreach (var body in bodies)
            root.Bodies.Add(body);
        app.Documents.Add(doc, true);
        var commands = app.CommandManager.Commands;
        System.Func<FreewayBody, FreewayFavorites> newFolder = body =>
        {
            doc.SelectionSet.Add(new PathedObject(body));
            commands[Names.Commands.NewFavoriteFolderCommand].Execute(new PathedObject(doc.Favorites));
            return doc.Favorites.BrowseableObjects().OfType<FreewayFavorites>().Last();
        };
        var f1 = newFolder(bodies[1]);
        var f3 = newFolder(bodies[0]);
        int undoItems = app.TransactionManager.UndoItems.Count;

        // the browser's splitter dragged up to give the favourites room, the favourites top, F1 and F3 opened (their
        // expanders clicked), BodyB's icon dragged onto F3's row
        var browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        var top = browser.FavoriteFolders.TopComponent;
        System.Func<object, BrowserNode> node = o => top.Children.Single(n => n.ModelObject.Object == o);
        System.Func<System.Drawing.Rectangle, System.Windows.Forms.MouseButtons, MouseEventContext> at = (r, button) =>
            new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(button, 1, r.X + 2, r.Y + 2, 0));
        System.Action<System.Drawing.Rectangle, System.Drawing.Rectangle> drag = (from, to) =>
        {
            app.EventManager.MouseEvents.FireMove(at(from, System.Windows.Forms.MouseButtons.None));
            app.EventManager.SelectionEvents.FireDragBegin(new DragEventContext(app, doc, null, at(from, System.Windows.Forms.MouseButtons.Left)));
            app.EventManager.SelectionEvents.FireDragMove(new DragEventContext(app, doc, null, at(to, System.Windows.Forms.MouseButtons.Left)));
            app.EventManager.SelectionEvents.FireDragEnd(new DragEventEndContext(app, doc, null, at(to, System.Windows.Forms.MouseButtons.Left)));
        };
        var splitter = browser.AssemblyTree.Splitter.Extents;
        drag(splitter, new System.Drawing.Rectangle(splitter.X, 60, 0, 0));
        foreach (var folder in new[] { top, node(f1), node(f3) })
            app.EventManager.MouseEvents.FireClick(at(folder.Gadgets.First.Value.Extents, System.Windows.Forms.MouseButtons.Left));
        drag(node(f1).Children.Single().TypeGadget.Extents, node(f3).Gadgets.Last.Value.Extents);

        // BodyB left F1 for F3, one undo item; Undo puts it back in F1
        Assert.Empty(f1.BrowseableObjects());
        Assert.Equal(new object[] { bodies[0], bodies[1] }, f3.BrowseableObjects());
        Assert.Equal(undoItems + 1, app.TransactionManager.UndoItems.Count);
        commands["Undo"].Execute();
        Assert.Equal(new object[] { bodies[1] }, f1.BrowseableObjects());
        Assert.Equal(new object[] { bodies[0] }, f3.BrowseableObjects());
    }
}
