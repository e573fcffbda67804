using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The snap bar's slider shows its value in a box under it. A value typed there past the bar's scale
// (0 to 10 display units) is held to the scale's end, becomes the snap distance and is reported.
// The snap bar manager shows the active document's bar; a drawing sheet hides it, the 3-D sheet shows it again,
// also when a drawing sheet's undo ends on it. With no document open, the snap values it gives are zero.
public class SnapBarTests
{
    [Fact]
    public void SnapBar_TypedValuePastTheScale_IsHeldToItsEnd()
    {
        // the modeller's start behind its time-out check (../ModellerStart.cs) and its document
        Application app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);

        var bar = new SnapBar(app) { Window = (ModelWindow)doc.DefaultWindow, Document = doc };
        double reported = -1;
        bar.OnSliderValueUpdated += c => reported = c.WorldVal;
        bar.Show();

        var box = (FwEditControl)bar.GetHitItem(new Point(1, 1));
        box.BeginEdit();
        box.EndEdit("25");

        Assert.Equal("10", box.Text);
        Assert.Equal(10, bar.GetCurrentWorldSnapDist(), 6);
        Assert.Equal(10, reported, 6);
    }

    [Fact]
    public void SnapBar_HiddenOnADrawingSheet_ShownAgainOnThe3DSheet()
    {
        Application app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        SnapBar bar = doc.DefaultWindow.HeadsUpDisplays.OfType<SnapBar>().Single();
        Assert.True(bar.IsShowing());

        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        Assert.False(bar.IsShowing());
        app.CommandManager.Commands["SwitchSheetCommand"].Execute(0);
        Assert.True(bar.IsShowing());
    }

    [Fact]
    public void SnapBar_ShownOnThe3DSheetAfterADrawingSheetsUndo_HiddenOnItsRedo()
    {
        Application app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        SnapBar bar = doc.DefaultWindow.HeadsUpDisplays.OfType<SnapBar>().Single();

        // on the 3-D sheet after New 2D Sheet and SwitchSheet 0: Undo takes the drawing sheet out, Redo puts it back and on it
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        app.CommandManager.Commands["SwitchSheetCommand"].Execute(0);
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(doc.Sheet3D, doc.ActiveModelSheet);
        Assert.True(bar.IsShowing());
        app.CommandManager.Commands["Redo"].Execute();
        Assert.IsType<FreewaySheet2D>(doc.ActiveModelSheet);
        Assert.False(bar.IsShowing());
    }

    [Fact]
    public void SnapBarManager_NoDocumentOpen_GivesZeroValues()
    {
        // the modeller started with no document: the snap values asked for are zero
        ModellerStart.Run();
        Assert.Equal(0, SnapBarManager.GetCurrentWorldSnapValue());
        Assert.Equal(0, SnapBarManager.GetSmallestDivisionValue());
        Assert.Equal(0, SnapBarManager.GetScaleLengthForPixelLength(50));
    }
}
