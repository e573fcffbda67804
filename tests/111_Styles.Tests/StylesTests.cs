using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Adorners.Services;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles;
using Autodesk.Catalyst.Components.Styles.Utilities;
using Xunit;
using Grayscale = Autodesk.Catalyst.Components.Display.Shaders.Grayscale.ShaderFactory;
using Silhouette = Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory;

// One class: the tests share the application the host activated the display and style plug-ins in.
public class StylesTests
{
    static readonly IStorageProvider NoStorage = null;

    static StylesTests()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(LineStyle).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Assert.Contains("registered factory 87eb91d4-07bd-4932-9a2b-0069d20d81de: LineStyle, ArrowStyle", output.ToString());
    }

    [Fact]
    public void DocumentOpened_GetsThePresetStylesOnce()
    {
        var document = new Document(NoStorage);
        DocumentEvents events = Application.ApplicationInstance.EventManager.DocumentEvents;
        events.FireDocumentOpened(new DocumentOpenEventContext(document, EventContextTiming.After));
        events.FireDocumentOpened(new DocumentOpenEventContext(document, EventContextTiming.After));

        RenderingStyleHandles handles = document.RenderingStyleHandles;
        Assert.True(handles.IsSet);
        Assert.Equal(18, handles.Count);
        RenderingStyle first = handles.First().Style;
        Assert.IsType<SmoothShadedStyle>(first);
        Assert.Equal("Basic Shading", first.Name);
        Assert.Equal(StyleClassification.Predefined, first.StyleClassification);
        Assert.Same(document, first.Document);
        var emphasized = (SmoothShadedStyle)handles.Single(h => h.Style.Name == "Emphasized Smooth").Style;
        Assert.Equal(Color.Yellow, emphasized.ColorBlend.Color);
        Assert.Equal(18, RenderingStyleCreator.Instance.StandardIcons.Count);
    }

    [Fact]
    public void AdornerService_TurnsAStyleIntoItsShaderAttributes()
    {
        Assert.IsType<Autodesk.Catalyst.Components.Styles.Services.RenderingStyleAdornerService>(AdornerService.Instance);
        var style = new SmoothShadedStyle(new Document(NoStorage)) { ShowSilhouette = true, SilhouetteWidth = 2.7f, GrayScale = true, Opacity = 0.5f };

        Attributes attributes = AdornerService.Instance.CreateAttributesFromRenderingStyle(style);

        ShaderAttribute silhouette = attributes.OfType<ShaderAttribute>().Single(a => a.ShaderId == Silhouette.kUniqueIdentifier);
        Assert.Equal(2u, silhouette.Properties["Silhoutte.Weight"]);
        Assert.Contains(attributes.OfType<ShaderAttribute>(), a => a.ShaderId == Grayscale.kUniqueIdentifier);
        Assert.Equal(0.5f, attributes.OfType<OpacityAttribute>().Single().Opacity);
        // no adorner without an owner
        Assert.Null(AdornerService.Instance.CreateAdornerFromRenderingStyle(style, null));
    }

    [Fact]
    public void SmoothShadedEdgesWiderThanOne_AreDrawnWeighted()
    {
        var style = new SmoothShadedStyle(new Document(NoStorage)) { ShowEdges = true, EdgeWidth = 2 };

        Attributes attributes = AdornerService.Instance.CreateAttributesFromRenderingStyle(style);

        Assert.Equal(Autodesk.Catalyst.Components.Display.Common.LineAppearance.LineStyle.Weighted, attributes.OfType<LineAppearanceAttribute>().Single().LineAppearance.Style);
    }

    [Fact]
    public void StyleAdorner_BoundToAStyle_TakesItsAttributesFromIt()
    {
        var style = new SmoothShadedStyle(new Document(NoStorage)) { GrayScale = true };

        Attributes attributes = new Autodesk.Catalyst.Components.Styles.Adorners.RenderingStyleAdornerSmoothShaded(new PathedObject(style)).Attributes;

        Assert.Contains(attributes.OfType<ShaderAttribute>(), a => a.ShaderId == Grayscale.kUniqueIdentifier);
    }

    [Fact]
    public void StyleAdorner_OnANode_AddsTheStyleAndTakesItOff()
    {
        var box = new Instance(Geometry.CreateBox(NoStorage, new Point3d(0, 0, 0), 1));
        var style = new SimplifiedIllustrationStyle(new Document(NoStorage)) { IsFilledColor = true, Color = Color.White };
        Adorner adorner = AdornerService.Instance.CreateAdornerFromRenderingStyle(style, new PathedObject(box));
        var adorners = new Adorners();

        adorners.Add(adorner);
        Assert.Contains(box.Attributes.OfType<ShaderAttribute>(), a => a.Properties.ContainsKey("Color") && a.Properties["Color"].Equals(Color.White));
        adorners.Remove(adorner);
        Assert.Empty(box.Attributes.OfType<ShaderAttribute>());
    }

    [Fact]
    public void RenderingStyle_SavedAndLoaded_KeepsItsFieldsAndColorBlend()
    {
        var style = new SmoothShadedStyle(NoStorage, "style-1") { Name = "Mine", ShowEdges = true, EdgeWidth = 3, Opacity = 0.25f };
        style.ColorBlend = new ColorBlend(NoStorage) { Color = Color.Red, Factor = 0.5f };
        var stream = new MemoryStream();
        var saving = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryWriter(stream));
        ((IStorageProvider)saving).SaveObject("Style", style);
        saving.Close();

        var loading = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryReader(new MemoryStream(stream.ToArray())));
        var loaded = (SmoothShadedStyle)((IStorageProvider)loading).LoadObject("Style");
        Color blend = loaded.ColorBlend.Color;
        loading.Close();

        Assert.Equal(new object[] { "style-1", "Mine", true, 3f, 0.25f, Color.Red.ToArgb() },
            new object[] { loaded.UniqueIdentifier, loaded.Name, loaded.ShowEdges, loaded.EdgeWidth, loaded.Opacity, blend.ToArgb() });
    }

    [Fact]
    public void ColorOverride_ReturnsAMarkedCopyAndLeavesTheStyle()
    {
        var style = new PosterizedIllustrationStyle(new Document(NoStorage)) { Name = "Poster", GrayScale = true };
        var copy = (PosterizedIllustrationStyle)((ISupportOverrideColor)style).ColorOverride(Color.Blue);

        Assert.Equal(new object[] { "Poster", style.UniqueIdentifier, false, OverrideMask.ForegroundColor, Color.Blue },
            new object[] { copy.Name, copy.UniqueIdentifier, copy.GrayScale, copy.Override, ((ISupportOverrideColor)copy).Color });
        Assert.True(style.GrayScale);
        Assert.Null(style.ColorBlend);
    }

    [Fact]
    public void TextStyle_RaisesUpdatesOnlyWhileEventsAreEnabled()
    {
        var style = new TextStyle(NoStorage);
        StyleUpdatedFlag seen = StyleUpdatedFlag.kNone;
        int count = 0;
        style.OnStyleUpdated += c => { seen = c.Flag; count++; };

        style.FontSize = 12;
        style.EventEnable = false;
        style.FontFamily = "Courier";

        Assert.Equal(new object[] { 1, StyleUpdatedFlag.kFontSize, "Courier" }, new object[] { count, seen, style.FontFamily });
    }

    [Fact]
    public void LeaderLibrary_MakesATriangleWithItsTipAtThePositionAndNothingForUnsupportedTypes()
    {
        var tip = new Point3d(10, 0, 0);
        var triangle = (Triangles)LeaderLibrary.CreateLeader(NoStorage, new Vector3d(1, 0, 0), tip, new Vector3d(0, 0, 1), 4, ArrowType.ClosedTriangle, Color.Red);
        float[] p = triangle.Positions;
        Assert.Contains(Enumerable.Range(0, p.Length / 3), i => p[3 * i] == 10f && p[3 * i + 1] == 0f);
        Assert.Equal(6f, p.Where((v, i) => i % 3 == 0).Min(), 3);
        Assert.Equal(new[] { Color.Red }, triangle.Colors);

        Assert.IsType<Triangles>(LeaderLibrary.CreateLeader(NoStorage, new Vector3d(1, 0, 0), tip, new Vector3d(0, 0, 1), 4, ArrowType.Dot, Color.Red));
        Assert.Null(LeaderLibrary.CreateLeader(NoStorage, new Vector3d(1, 0, 0), tip, new Vector3d(0, 0, 1), 4, ArrowType.Slash, Color.Red));
        Assert.Equal(7f, new ArrowStyle(NoStorage) { ArrowType = ArrowType.Dot }.GetPixelSize());
    }

    [Fact]
    public void PreviewImage_IsRenderedByTheHostsPlainRenderer()
    {
        // the host's renderer is a plain display renderer: the preview scene is resolved and rendered
        // (nothing is drawn) into an image of the size asked for
        using (Bitmap image = PreviewRenderingStyle.GetImage(70, 70, new SmoothShadedStyle(NoStorage)))
        {
            Assert.Equal(new Size(70, 70), image.Size);
        }
    }
}
