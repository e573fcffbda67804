using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls;
using Xunit;
using FreewayEnvironment = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// With 2-D sheets on, a document's thumbnail in the document selector opens its sheet strip: one thumbnail per
// sheet (the 3-D sheet first); pressing one makes its sheet the active one with its environment, and a sheet
// made while the strip is shown joins it.
public class SheetSelectorTests
{
    [Fact]
    public void SheetStrip_ListsTheSheets_PressSwitchesSheetAndEnvironment_NewSheetJoins()
    {
        FreewaySheet2D.Disabled = false;
        var app = (ModellerApplication)ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();

        // the selector (pinned: it stays open after a choice), the document's thumbnail clicked
        var selector = new DocSelector(app) { IsPinned = true };
        selector.Show();
        var docItem = (DocSelectorItem)selector.Items.GetItem(0);
        var hit = (GraphicalMenuIdItem)docItem.ItemHUD.GetHitItem(new Point(50, 50));
        hit.OnClick(new PathedObject(hit));
        SheetSelector strip = docItem.SheetSelector;
        Assert.True(strip.IsShowing());
        Assert.Equal(2, strip.Items.Count);

        void Press(int index)
        {
            var menu = (GraphicalIdMenu)strip.Items.GetItem(index).ItemHUD;
            ((GraphicalMenuIdItem)menu.GetHitItem(new Point(20, 20))).OnMouseEventDown(new MouseEventContext(app, doc, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }
        Press(0);
        Assert.Equal((doc.Sheet3D, FreewayEnvironment.ENVIRONMENT_3D), (doc.ActiveModelSheet, app.EnvironmentManager.ActiveEnvironment));
        Press(1);
        Assert.Equal((doc.Sheet2Ds[0], FreewayEnvironment.ENVIRONMENT_2D), (doc.ActiveModelSheet, app.EnvironmentManager.ActiveEnvironment));

        // New 2D Sheet while the strip is shown: Sheet2 is its third thumbnail
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        Assert.True(strip.IsShowing());
        Assert.Equal(3, strip.Items.Count);
        Press(0);
        Press(2);
        Assert.Equal("Sheet2", ((FreewaySheet2D)doc.ActiveModelSheet).DisplayName);
    }
}
