using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The snap bar's slider shows its value in a box under it. A value typed there past the bar's scale
// (0 to 10 display units) is held to the scale's end, becomes the snap distance and is reported.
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
}
