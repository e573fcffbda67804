using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The context menu window builds its entries from the ribbon controls it is given (a command
// button, a separator, a check item) and routes a click to the menu's listeners.
public class ContextMenuTests
{
    [Fact]
    public void CtxMenuWindow_BuiltFromRibbonControls_ClickRouted()
    {
        var app = new Application();
        var window = new ModelWindow();
        var document = new ModelDocument { DefaultWindow = window, ActiveModelSheet = new ModelSheet { Scene = new Scene((IStorageProvider)null) } };
        window.ModelDocument = document;
        app.ActiveDocument = document;

        ControlDefinitions defs = new ControlContexts().Create("CtxMenuTest").ControlDefinitions;
        RibbonControlButton extrude = defs.CreateRibbonControlButton("Extrude");
        extrude.Text = "Extrude";
        RibbonControlButton grid = defs.CreateRibbonControlButton("Grid");
        grid.Text = "Grid";
        grid.Description = "Checked";
        grid.IsChecked = true;
        var controls = new RibbonControls { extrude, defs.CreateRibbonControlSeparator(), grid };

        var menu = new CtxMenuWindow(new Point(10, 20), window);
        menu.SetRibbonControls(controls);
        Assert.Equal(new[] { "FwCtxMenuItemButton", "FwCtxMenuSeparatorItem", "FwCtxMenuCheckedButton" },
            menu.ControlView.Select(c => c.GetType().Name));
        var checkItem = (FwCtxMenuCheckedButton)menu.ControlView.ElementAt(2);
        Assert.Equal(CheckState.Checked, checkItem.CheckState);

        menu.Show();
        Assert.Contains(menu, window.HeadsUpDisplays);

        object clicked = null;
        menu.OnCtxMenuItemClicked += sender => clicked = sender;
        var button = (FwCtxMenuItemButton)menu.ControlView.ElementAt(0);
        button.OnClick(new PathedObject(button));
        Assert.Same(button, clicked);

        // a check item flips its state and reports the new state with its ribbon button
        object checkedSender = null;
        CheckState reported = CheckState.Indeterminate;
        CtxMenuCheckedEventHandler handler = (s, state) => { checkedSender = s; reported = state; };
        CtxMenuManager.OnCtxMenuItemChecked += handler;
        try { checkItem.OnClick(new PathedObject(checkItem)); }
        finally { CtxMenuManager.OnCtxMenuItemChecked -= handler; }
        Assert.Same(grid, checkedSender);
        Assert.Equal(CheckState.Unchecked, reported);
        Assert.Same(checkItem, clicked);

        menu.Hide();
        Assert.DoesNotContain(menu, window.HeadsUpDisplays);
    }
}
