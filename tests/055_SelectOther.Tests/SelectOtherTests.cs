using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// Select other: a pick in the model window opens the select-other glyph at the cursor; a press on its
// handle opens the fly-out listing what else lies there (here the bodies a running command offers, as
// the sculpt command does); choosing one puts it in the selection in place of the pick.
public class SelectOtherTests
{
    class Model
    {
        // The modeller's start, behind its time-out check (../ModellerStart.cs), loads the browser (016; the glyphs follow its trees) and select-other plug-ins.
        public Application App = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn).Assembly.Location, typeof(SelectOtherPlugIn).Assembly.Location);
        public FreewayDocument Doc;
        public FreewayComponent Component;
        public SelectOtherManager Manager = SelectOtherPlugIn.SelectOtherMgr;

        public Model()
        {
            Doc = (FreewayDocument)App.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
            Component = (FreewayComponent)Doc.Sheet3D.Model.ComponentDefinition;
        }

        // a pick of the object with the mouse at the point
        public ModelSelection Pick(object o, int x, int y)
        {
            var seed = new ModelSelection(new PathedObject(o), null);
            Doc.SelectionSet.Add(seed.PathedObject);
            var context = new SelectionEventContext(App, Doc, seed)
            {
                MouseEventContext = new MouseEventContext(App, Doc, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0))
            };
            App.EventManager.SelectionEvents.FireSelect(context);
            return seed;
        }
    }

    [Fact]
    public void Pick_OpensGlyphAtCursor_FlyoutListsCandidates_ChosenOneReplacesThePick()
    {
        var m = new Model();
        var picked = new FreewayBody(m.Component.Bodies);
        var under = new FreewayBody(m.Component.Bodies);
        var behind = new FreewayBody(m.Component.Bodies);
        Point asked = Point.Empty;
        m.Manager.SelOtherGlyph.OnAddSelectOtherMenuItems += (seed, items) =>
        {
            asked = SelectOtherPlugIn.SelectOtherMgr.CurPos;
            items.Add(new UserFlyoutStruct
            {
                mUniqueIdentifier = "Tools",
                SelMode = new SelectOtherMode(),
                mStripMenuItems = new Dictionary<string, Bitmap> { { "Body 2", null }, { "Body 3", null } },
                mStripMenuPathedObjects = new Dictionary<string, PathedObject> { { "Body 2", new PathedObject(under) }, { "Body 3", new PathedObject(behind) } },
            });
        };

        var pick = m.Pick(picked, 100, 80);
        var glyph = m.Manager.SelOtherGlyph;
        Assert.Equal(new Point(100, 80), asked);
        Assert.True(glyph.IsShowing());
        Assert.Equal(new Point(100, 80), glyph.Bounds.Location);

        // a press on the handle opens the fly-out with the candidates
        glyph.GlyphHdlItem.OnHighlightBegin(new PathedObject(glyph.GlyphHdlItem));
        m.App.EventManager.MouseEvents.FireDown(new MouseEventContext(m.App, m.Doc, new MouseEventArgs(MouseButtons.Left, 1, 101, 81, 0)));
        var flyout = m.Doc.DefaultWindow.HeadsUpDisplays.OfType<SelOtherGlyphFlyout>().Single();
        ISelectOtherMenu menu = flyout;
        Assert.Equal(new[] { "Body 2", "Body 3" }, menu.Items.Select(i => ((SelectOtherListMenuItem)i).Text.Message));
        Assert.True(menu.Items.All(i => i.Bounds.Height > 0 && flyout.Bounds.Contains(i.Bounds.Right - 1 + flyout.Bounds.X, i.Bounds.Bottom - 1 + flyout.Bounds.Y)));

        // the second entry is picked: it goes to the glyph, which routes it through the entry's mode
        var entry = menu.Items.GetItem(1);
        var query = new SelectionEventQueryContext(m.App, m.Doc, new Selection(new PathedObject(entry)));
        m.App.EventManager.SelectionEvents.FireSelectPermitted(query);

        Assert.False(query.IsPermitted);
        Assert.Equal(new object[] { behind }, m.Doc.SelectionSet.Select(p => p.Object));
        Assert.False(flyout.IsShowing());
        Assert.False(glyph.Active);
    }

    [Fact]
    public void Glyph_NotOpened_WhenRefusedOrNothingToOffer_AndDismissedBeyondBuffer()
    {
        var m = new Model();
        var glyph = m.Manager.SelOtherGlyph;
        var body = new FreewayBody(m.Component.Bodies);

        // nothing else lies there: no glyph
        m.Pick(body, 50, 50);
        Assert.False(glyph.IsShowing());

        // the command asks for the glyph but refuses the pick: still none
        bool permitted = false;
        m.Manager.SelOtherGlyph.OnQuerySelectOtherShowGlyphForUserItems += (ref bool show) => show = true;
        m.Manager.SelOtherGlyph.OnQuerySelectOtherSelectionPermitted += (ModelSelection seed, ref bool p) => p = permitted;
        SelectOtherManager.IsOperationAllowed = false;
        m.Pick(body, 50, 50);
        Assert.False(glyph.IsShowing());
        SelectOtherManager.IsOperationAllowed = true;
        m.Pick(body, 50, 50);
        Assert.True(glyph.IsShowing());

        // it fades as the cursor leaves and closes farther than its 48-pixel buffer
        int right = glyph.Bounds.Right;
        m.App.EventManager.MouseEvents.FireMove(new MouseEventContext(m.App, m.Doc, new MouseEventArgs(MouseButtons.None, 0, right + 24, 50, 0)));
        Assert.True(glyph.IsShowing());
        Assert.Equal(0.5f, glyph.Opacity, 2);
        m.App.EventManager.MouseEvents.FireMove(new MouseEventContext(m.App, m.Doc, new MouseEventArgs(MouseButtons.None, 0, right + 49, 50, 0)));
        Assert.False(glyph.IsShowing());
    }
}
