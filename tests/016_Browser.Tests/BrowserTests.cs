using System.Linq;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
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

        var doc = new FreewayDocument { DocDisplayName = "Part1" };
        // the window's renderer is the native one (lost); the browser only measures text with it here
        var window = new ModelWindow { ModelDocument = doc, Renderer = new MeasuringRenderer() };
        doc.DefaultWindow = window;
        doc.ActiveModelSheet = new ModelSheet { Scene = new Scene((IStorageProvider)null) };
        var root = new FreewayComponent(doc);
        root.Features.Add(new FreewayFeature { FreewayDisplayName = "Extrude1", Component = root });
        root.Bodies.Add(new FreewayBody(root.Bodies) { FreewayName = "Body1" });
        root.Sketches.Add(new Sketch(root.Sketches, 0) { FreewayDisplayName = "Sketch1" });
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        app.Documents.Add(doc, true);

        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        BrowserNode top = browser.AssemblyTree.TopComponent;
        Assert.Equal("Part1", top.Name);
        Assert.Equal(new[] { "Body1", "Sketch1", "Extrude1" }, top.Children.Select(n => n.Name));
        Assert.IsType<BrowserFeatureNode>(top.Children.Last());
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
