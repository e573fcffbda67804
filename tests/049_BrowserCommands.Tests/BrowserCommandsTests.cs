using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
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
        var app = ModellerStart.Run(new[] {
            typeof(Autodesk.Catalyst.Freeway.UI.AnnotationCommands.AnnotationCommandPlugIn), typeof(BrowserCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.ClipboardCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ImageCommands.ImageCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.ViewLayoutCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.RelationshipCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.ComponentsCommandsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.SurfaceCommands.SurfaceCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.WorkGeometryCommandPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.Commands.PlugIn.Globals) }.Select(t => t.Assembly.Location).ToArray());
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
}
