using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Analyses;
using Autodesk.Catalyst.Components.Display.Analyses.Boundary;
using Autodesk.Catalyst.Components.Display.Analyses.Depth;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.PlugIn;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Services;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Storage.Binary;
using System.Drawing;
using Xunit;
using DisplayPlugIn = Autodesk.Catalyst.Components.Display.PlugIn.PlugIn;
using Bounds = Autodesk.Catalyst.Components.Display.Common.Bounds;
using ClipPlane = Autodesk.Catalyst.Components.Display.Common.ClipPlane;
using PickList = Autodesk.Catalyst.Components.Display.Common.PickList;
using RasterImage = Autodesk.Catalyst.Components.Display.Imaging.RasterImage;

// One class, so the tests share the activated display plug-in one after another.
public class DisplayTests
{
    static readonly IStorageProvider NoStorage = null;

    class Window : IWindow { }

    static string Activate()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location })); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static void EnsureActivated()
    {
        if (DisplayPlugIn.Instance == null)
            Activate();
    }

    // A 2 x 2 x 2 box at the origin and a unit sphere at (5, 0, 0), seen from (0, 0, 10) over 20 x 15.
    static Scene SmallScene(out Instance box)
    {
        EnsureActivated();
        var scene = new Scene(NoStorage);
        box = new Instance(Geometry.CreateBox(NoStorage, new Point3d(0, 0, 0), 2));
        scene.TopNode.AddNode(box);
        scene.TopNode.AddNode(new Instance(Geometry.CreateSphere(NoStorage, new Point3d(5, 0, 0), 1)));
        scene.View.Position = new Point3d(0, 0, 10);
        scene.View.Target = new Point3d(0, 0, 0);
        scene.View.Up = new Vector3d(0, 1, 0);
        scene.View.Width = 20;
        scene.View.Height = 15;
        return scene;
    }

    [Fact]
    public void PlugIn_ActivatedByHost_RegistersTypesAndHandsRenderersToTheHost()
    {
        string output = Activate();
        Assert.Contains("registered factory a229a255-5d5d-42c0-a836-9e53e3989621: Appearance, Bounds", output);
        RegisteredTypeOf<Group>();
        Assert.IsType<Group>(Factory.Instance.Create(RegisteredTypeOf<Group>(), null));
        Assert.NotNull(RendererDataService.Instance);
        Assert.NotNull(GroundPositionService.Instance);

        var window = new Window();
        var renderer = Assert.IsType<HostRenderer>(Singletons.RendererFactory.CreateRenderer(1, window));
        Assert.Same(window, renderer.Window);
        Assert.Equal("HostRenderer", Singletons.RendererFactory.ActiveSystemUID);
    }

    static Autodesk.Catalyst.Components.Interfaces.Types.RegisteredType RegisteredTypeOf<T>()
    {
        return Factory.Instance.RegisteredTypes.Single(r => r.Type == typeof(T));
    }

    [Fact]
    public void Scene_OfTwoInstances_IsBoundedCompiledAndPicked()
    {
        Instance box;
        Scene scene = SmallScene(out box);

        var bounds = scene.ComputeBounds(false);
        Assert.Equal(2.5, bounds.Center.x, 5); // x from -1 (box) to 6 (sphere)
        Assert.Equal(Math.Sqrt(7 * 7 + 2 * 2 + 2 * 2) / 2, bounds.Radius, 3);
        Assert.NotNull(scene.CompileDisplay());

        // The ray down the z axis passes through the box's front (z = 1) and back faces.
        var hits = scene.Pick(new Ray3d(new Point3d(0.2, 0.3, 10), new Vector3d(0, 0, -1), 0.01, false));
        Assert.Equal(2, hits.Count);
        Assert.All(hits, h => Assert.Same(box.Geometry, h.Geometry));
        Assert.Equal(new Node[] { box, scene.TopNode }, hits.First.Value.NodePathBottomToTopFull);
        Assert.Equal(9.0, hits.Min(h => h.Distance), 6);

        // Screen picks: the centre of the view hits the box, a corner hits nothing.
        Size size = scene.View.Dimensions;
        Assert.NotNull(scene.Pick(size.Width / 2, size.Height / 2, 1));
        Assert.Null(scene.Pick(0, 0, 1));
    }

    [Fact]
    public void Pick_OnAnArc_MissesTheOpenPartOfItsCircle()
    {
        EnsureActivated();
        // A three-quarter arc of radius 1 about the origin, from +x round to -y: the quarter with
        // x > 0 and y < 0 is open.
        var scene = new Scene(NoStorage);
        var arc = new Curve(NoStorage, new CircArc3d(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 1, 0, 1.5 * Math.PI));
        scene.TopNode.AddNode(new Instance(arc));
        scene.CompileDisplay();

        double c = Math.Sqrt(0.5);
        Func<double, double, PickList> pickAt = (x, y) => scene.Pick(new Ray3d(new Point3d(x, y, 10), new Vector3d(0, 0, -1), 0.01, false));
        Assert.Same(arc, pickAt(-c, -c).Single().Geometry);
        Assert.Null(pickAt(c, -c));
    }

    [Fact]
    public void Pick_FromANodeOutsideTheScene_FindsNothing()
    {
        Instance box;
        Scene scene = SmallScene(out box);
        var stray = new Instance(Geometry.CreateBox(NoStorage, new Point3d(0, 0, 0), 2));
        Size size = scene.View.Dimensions;
        Assert.Null(scene.Pick(new PathedObject(stray), size.Width / 2, size.Height / 2, 1));
    }

    static T Placed<T>(T node, double x, double y, double z) where T : Node
    {
        node.Attributes.Add(new TransformAttribute(new Matrix3d(new Point3d(x, y, z))));
        return node;
    }

    [Fact]
    public void Scene_OfFlatFaces_IsBoundedFlat()
    {
        EnsureActivated();
        // A 1 x 1 face in z = 0 placed at (10, 0, 0) and (5, 5, 0).
        var scene = new Scene(NoStorage);
        var face = Geometry.CreatePlane(NoStorage, new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(1, 1, 0), new Point3d(0, 1, 0));
        scene.TopNode.AddNode(Placed(new Instance(face), 10, 0, 0));
        scene.TopNode.AddNode(Placed(new Instance(face), 5, 5, 0));
        var bounds = scene.ComputeBounds(false);
        Assert.Equal(0, bounds.Center.distanceTo(new Point3d(8, 3, 0)), 3);
        Assert.Equal(Math.Sqrt(6 * 6 + 6 * 6) / 2, bounds.Radius, 3);

        // A single 20 x 20 square: its bounds are the square.
        scene = new Scene(NoStorage);
        scene.TopNode.AddNode(new Instance(Geometry.CreatePlane(NoStorage)));
        Point3d min, max;
        scene.ComputeBounds(false).GetAxisAlignedBounds(out min, out max);
        Assert.Equal(new[] { -10.0, -10, 0, 10, 10, 0 }, new[] { min.x, min.y, min.z, max.x, max.y, max.z }.Select(x => Math.Round(x, 2)));
    }

    [Fact]
    public void Viewport_ContentTwoLevelsDown_KeepsItsOwnPlacement()
    {
        Instance box;
        Scene scene = SmallScene(out box);
        // Viewport V > group A at (0, 0, 5) > box B at (3, 0, 0); box C at (0, 4, 0) directly under V.
        var v = new Viewport(Geometry.CreatePlane(NoStorage), scene.View);
        var a = Placed(new Group(NoStorage), 0, 0, 5);
        var b = Placed(new Instance(Geometry.CreateBox(NoStorage, new Point3d(0, 0, 0), 1)), 3, 0, 0);
        var c = Placed(new Instance(Geometry.CreateBox(NoStorage, new Point3d(0, 0, 0), 1)), 0, 4, 0);
        scene.TopNode.AddNode(v);
        v.AddNode(a);
        a.AddNode(b);
        v.AddNode(c);
        scene.CompileDisplay();

        Func<Node, Point3d> placed = n => n.TreeNodes.Single().Attributes.TransformAttribute.Transform.getTranslation();
        Assert.True(placed(b).isEqualTo(new Point3d(3, 0, 5)));
        Assert.True(placed(c).isEqualTo(new Point3d(0, 4, 0)));
    }

    [Fact]
    public void Analyses_OfAScene_AreFlattenedByLayerAndGroupedBySimilarity()
    {
        Instance box;
        Analyses analyses = SmallScene(out box).Analyses;
        var depth = new DepthAnalysisRequest(0x80);
        var boundary = new BoundaryAnalysisRequest(0x40);
        depth.Dependencies.Add(boundary);
        analyses.Requests.Add(depth);
        analyses.Requests.Add(new BoundaryAnalysisRequest(0x80));
        analyses.Requests.Add(new DepthAnalysisRequest(0x80));

        // Dependencies come first, whatever their layer; a boundary request depends on an
        // identification request.
        var flattened = analyses.Requests.GetFlattenedRequests(0x80);
        Assert.Equal(new[] { "Identification", "Boundary", "Depth", "Identification", "Boundary", "Depth" },
            flattened.Select(r => r.GetType().Name.Replace("AnalysisRequest", "")));
        Assert.Empty(analyses.Requests.GetFlattenedRequests(0x40));

        var similar = analyses.Requests.PopNextSetOfSimilarRequests();
        Assert.Equal(2, similar.Count);
        Assert.All(similar, r => Assert.IsType<DepthAnalysisRequest>(r));
        Assert.IsType<BoundaryAnalysisRequest>(analyses.Requests.PopNextSetOfSimilarRequests().Single());
        Assert.Null(analyses.Requests.PopNextSetOfSimilarRequests());
    }

    [Fact]
    public void AnalysisResult_OfARequestListedTwice_TakesThatRequestOnce()
    {
        // Flattening two requests that share a dependency lists that dependency twice.
        var shared = new DepthAnalysisRequest(0x80);
        var requests = new AnalysisRequests();
        requests.Add(shared);
        requests.Add(shared);

        var result = new AnalysisResult(requests);
        Assert.Same(result, shared.Result);
        Assert.Same(shared, requests.Single());
    }

    [Fact]
    public void Bounds_OfATurnedBox_AreAxisAlignedAroundEveryCorner()
    {
        // A unit cube about (1, 2, 3) turned 45 degrees about z reaches sqrt(0.5) from its centre
        // along x and y.
        double c = Math.Sqrt(0.5);
        var bounds = new Bounds(NoStorage) { Center = new Point3d(1, 2, 3) };
        bounds.SetDirections(new Vector3d(c, c, 0), new Vector3d(-c, c, 0), new Vector3d(0, 0, 1));
        Point3d min, max;
        bounds.GetAxisAlignedBounds(out min, out max);
        Assert.Equal(new[] { 1 - c, 2 - c, 2.5, 1 + c, 2 + c, 3.5 }.Select(x => Math.Round(x, 4)),
            new[] { min.x, min.y, min.z, max.x, max.y, max.z }.Select(x => Math.Round(x, 4)));
    }

    [Fact]
    public void RasterImage_OfA24BitBitmap_FindsItsTwoColourRegions()
    {
        // 5 x 3 pixels, red on the left two columns and blue on the rest.
        using (var bitmap = new Bitmap(5, 3, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
        {
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 3; y++)
                    bitmap.SetPixel(x, y, x < 2 ? Color.Red : Color.Blue);
            var image = new RasterImage(bitmap);
            Assert.Equal(2, image.Neighborhoods.Count);
            Assert.All(image.ScanLines, line => Assert.Equal(new[] { 2, 3 }, line.Spans.Select(span => (int)span.Length)));
        }
    }

    [Fact]
    public void Texture_Disposed_LeavesTheImageItSharesWithAnotherTexture()
    {
        var first = new Autodesk.Catalyst.Components.Display.Common.Texture(NoStorage, new Bitmap(4, 2));
        var second = new Autodesk.Catalyst.Components.Display.Common.Texture(NoStorage, new Bitmap(1, 1));
        // both hold one shared image handle, as two textures loaded with the same handle do
        var handle = typeof(Autodesk.Catalyst.Components.Display.Common.Texture).GetField("mSharedImage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        handle.SetValue(second, handle.GetValue(first));

        first.Dispose();
        Assert.Equal(4, second.Bitmap.Width);
    }

    [Fact]
    public void Factory_CreatesTheKnockOutAttributeItRegisters()
    {
        EnsureActivated();
        Assert.IsType<KnockOutAttribute>(Factory.Instance.Create(RegisteredTypeOf<KnockOutAttribute>(), null));
    }

    // the object saved to a binary stream with 015's storage and loaded back from it
    static T SavedAndLoaded<T>(T saved) where T : class
    {
        var stream = new MemoryStream();
        var saving = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryWriter(stream));
        ((IStorageProvider)saving).SaveObject("Saved", saved);
        saving.Close();

        var loading = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryReader(new MemoryStream(stream.ToArray())));
        var loaded = (T)((IStorageProvider)loading).LoadObject("Saved");
        loading.Close();
        return loaded;
    }

    [Fact]
    public void ClipPlane_SavedInactiveAndLoaded_KeepsItsPlane()
    {
        EnsureActivated();
        var plane = new ClipPlane(NoStorage, new Plane(new Point3d(0, 0, 0), new Vector3d(0, 0, 1))) { Active = false };
        var loaded = SavedAndLoaded(plane);

        loaded.Active = true;
        Assert.Equal(new[] { true, false }, new[] { loaded.IsClipped(new Point3d(0, 0, -1)), loaded.IsClipped(new Point3d(0, 0, 1)) });
    }

    [Fact]
    public void ColorBlendAttribute_SavedAndLoaded_KeepsItsColourAndFactor()
    {
        EnsureActivated();
        var loaded = SavedAndLoaded(new ColorBlendAttribute(Color.Red, 0.5f));

        Assert.Equal(Color.Red.ToArgb(), loaded.Color.ToArgb());
        Assert.Equal(0.5f, loaded.Factor);
    }

    [Fact]
    public void Bounds_SavedEmptyAndLoaded_StayEmpty()
    {
        EnsureActivated();
        var loaded = SavedAndLoaded(new Bounds(NoStorage));

        Assert.True(loaded.IsEmpty, $"radius {loaded.Radius}, screen radius {loaded.ExtraScreenRadius}");
    }

    [Fact]
    public void Settings_AreSavedForTheUserOnDeactivate()
    {
        string home = Path.Combine(Path.GetTempPath(), "display-settings-" + Guid.NewGuid().ToString("N"));
        string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        try
        {
            EnsureActivated();
            IPlugIn plugIn = DisplayPlugIn.Instance;
            plugIn.Settings["RenderingQuality"] = 0.25f;
            plugIn.OnDeactivate();
            Assert.Null(DisplayPlugIn.Instance);

            var saved = Autodesk.Catalyst.Components.Core.Utility.Settings.DeserializeUserSettings<Autodesk.Catalyst.Components.Display.PlugIn.Settings>("DisplaySettings");
            Assert.Equal(0.25f, saved.RenderingQuality);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            EnsureActivated();
        }
    }

    [Fact]
    public void Adorners_AddAttributesToTheAdornedNodeAndTakeThemOff()
    {
        Instance box;
        SmallScene(out box);
        var adorners = new Adorners();
        var opacity = new OpacityAdorner(new PathedObject(box)) { Opacity = 0.3f };
        var hatching = new ShaderAdorner(new PathedObject(box), Autodesk.Catalyst.Components.Display.Shaders.Hatching.ShaderFactory.kUniqueIdentifier);

        adorners.Add(opacity);
        adorners.Add(hatching);
        Assert.Equal(0.3f, box.Attributes.OfType<OpacityAttribute>().Single().Opacity);
        Assert.Contains(box.Attributes.OfType<ShaderAttribute>(), s => s.ShaderId == hatching.Shader);

        adorners.Remove(opacity);
        adorners.Remove(hatching);
        Assert.Empty(box.Attributes.OfType<OpacityAttribute>());
        Assert.Empty(box.Attributes.OfType<ShaderAttribute>());
    }
}
