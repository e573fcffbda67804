using System.Collections.Generic;
using System.Reflection;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The glyph plug-in's manager (loaded after the browser plug-in, 016): when a sketch becomes active its grid gets a glyph (stop sketch, with
// re-orient and look-at in its fly-out); choosing a fly-out item runs the command of that name (the start's):
// stop sketch closes the active sketch.
public class SketchGridGlyphTests
{
    // The modeller's start, behind its time-out check (../ModellerStart.cs), loads the browser (016) and glyph plug-ins; once
    // per process (the glyph manager's entity map is one for the process), each test with its own document.
    internal static readonly System.Lazy<Application> Start = new System.Lazy<Application>(() => ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn).Assembly.Location, typeof(FreewayGlyphPlugIn).Assembly.Location));

    [Fact]
    public void ActiveSketch_GetsGridGlyph_FlyoutItemStopsTheSketch()
    {
        Application app = Start.Value;
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = doc };
        doc.Sheet3D.Freeway3DCreationContext.ActiveSketch = sketch;
        sketch.EditSketch();
        ((SketchEvents)app.EventManager["Freeway-Sketch-Events-Sketch"]).FireActivated(new SketchEventContext(app) { Document = doc, Sketch = sketch });

        // the manager's (internal) entity map holds the glyphs it made for the grid
        object map = typeof(FreewayObjectGlyphManager).GetProperty("EntityMapManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(FreewayGlyphPlugIn.ObjectGlyphManager);
        var glyphs = (List<FreewayObjectGlyph>)map.GetType().GetMethod("GetGlyphs").Invoke(map, new object[] { sketch.Grid });
        var glyph = Assert.Single(glyphs);
        Assert.Equal(Names.Commands.StopSketchCommand, glyph.GlyphID);
        Assert.True(glyph.Active);

        // the glyph's fly-out item is picked: the pick goes to the glyph, not to the model
        var item = FindFlyoutItem(glyph, Names.Commands.StopSketchCommand);
        var query = new SelectionEventQueryContext(app, doc, new Selection(new PathedObject(item)));
        app.EventManager.SelectionEvents.FireSelectPermitted(query);

        Assert.False(query.IsPermitted);
        Assert.False(sketch.IsEditing);
        Assert.Null(doc.Sheet3D.Freeway3DCreationContext.ActiveSketch);
    }

    static GlyphFlyoutMenuItem FindFlyoutItem(Glyph glyph, string id)
    {
        var menu = (GlyphFlyoutMenu)typeof(Glyph).GetField("mGlyphFlyoutMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(glyph);
        return menu.SelectFOutItem(id);
    }
}
