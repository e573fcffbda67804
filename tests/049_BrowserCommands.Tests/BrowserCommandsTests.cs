using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Settings;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the modeller's
// application with the browser plug-in (016) and the browser-command plug-in, which registers its
// commands; each command then runs by name on a small open document.
public class BrowserCommandsTests
{
    [Fact]
    public void BrowserCommands_RunByName_OnAnOpenDocument()
    {
        Settings.SerializeUserSettings(Autodesk.Catalyst.Components.Interfaces.Names.Settings.ModelSettings.UniqueIdentifier, new ModelSettings());
        var app = new ModellerApplication();
        System.GC.SuppressFinalize(app);
        app.Initialize();
        // the framework's Run calls PostInitialize (behind the time-out), which loads the view settings
        typeof(ModellerApplication).GetMethod("PostInitialize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(app, null);
        // the objects, body, display and controls plug-ins, which every modeller start loads, then the browser and its commands
        foreach (IPlugIn plugIn in new IPlugIn[] { new Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn(), new Autodesk.Catalyst.Components.Body.PlugInImplementation.PlugIn(), new Autodesk.Catalyst.Components.Display.PlugIn.PlugIn(), new Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn() })
        {
            app.PlugIns.Add(plugIn);
            plugIn.OnActivate(app);
        }
        foreach (IPlugIn plugIn in new IPlugIn[] { new FreewayBrowserPlugIn(), new BrowserCommandsPlugIn() })
        {
            app.PlugIns.Add(plugIn);
            plugIn.OnActivate(app);
            plugIn.OnCreateCommands();
            plugIn.OnCreateUI();
        }

        // a part with a feature and two surface groups, a surface body in the first
        var doc = new FreewayDocument { DocDisplayName = "Part1" };
        doc.DefaultWindow = new ModelWindow { ModelDocument = doc, Renderer = new MeasuringRenderer() };
        doc.ActiveModelSheet = new ModelSheet { Scene = new Scene((IStorageProvider)null) };
        var root = new FreewayComponent(doc);
        var feature = new FreewayFeature { FreewayDisplayName = "Extrude1", Component = root };
        root.Features.Add(feature);
        doc.RootComponent = root;
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        var groupA = new FreewaySurfaceGroup();
        var groupB = new FreewaySurfaceGroup();
        root.FreewaySurfaceGroups.Add(groupA, true);
        root.FreewaySurfaceGroups.Add(groupB, true);
        var body = new FreewayBody(root.Bodies) { BodyType = FreewayBodyType.Sheet, ASMBodyType = FreewayASMBodyType.kAcisSheetBody };
        root.Bodies.Add(body);
        groupA.Add(body, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        app.ActiveDocument = doc;
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.After));
        var commands = app.CommandManager.Commands;

        // view browser: the browser hides, the view setting follows
        var browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        bool shown = browser.BrowserEventHandler.IsVisible();
        commands[Names.Commands.ViewBrowserCommand].Execute();
        Assert.Equal(!shown, browser.BrowserEventHandler.IsVisible());
        Assert.Equal(commands[Names.Commands.ViewBrowserCommand].Pressed, ((ViewSettings)app.FreewayViewSettings).ShowBrowser);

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

// Stands for the window's native renderer, which is lost: it measures nothing and draws nothing.
class MeasuringRenderer : Autodesk.Catalyst.Components.Display.Renderer.Renderer
{
    public MeasuringRenderer() : base(null) { }
    public override bool Interactive { get { return false; } }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.DisplayList list) { }
    public override void ImmediateRender(Autodesk.Catalyst.Components.Display.Renderer.DisplayList list) { }
    public override void Render(System.Drawing.Rectangle rect, System.Drawing.Color color) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.PassThroughFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.MonochromeFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.CompositeMaskFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(int w, int h) { return null; }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(int w, int h, int dpi) { return null; }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(System.Drawing.Bitmap bitmap) { return null; }
    public override void AntiAlias(bool antiAlias) { }
    public override Autodesk.Catalyst.Components.Display.Renderer.Scalable2DGenerator Scalable2DGenerator { get { return null; } }
}
