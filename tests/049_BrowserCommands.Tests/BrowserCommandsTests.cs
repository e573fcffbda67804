using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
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
}
