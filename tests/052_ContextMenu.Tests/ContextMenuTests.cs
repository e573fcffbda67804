using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
// The manager puts the entries offered in the groups of its ordering table, a drop-down by the command it carries.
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

    [Fact]
    public void CtxMenuManager_DropDownsOfTwoCommandsInOneGroup_BothKeptInTheTablesOrder()
    {
        // the cylinder's and the box's drop-downs, each with an id of its own that the table does not hold
        var cylinder = new CtxMenuDropDownItemInfo("Cylinder options", Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CylinderCommand);
        var box = new CtxMenuDropDownItemInfo("Box options", Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.BoxCommand);
        object manager = Activator.CreateInstance(typeof(CtxMenuManager), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null }, null);
        var groups = (Dictionary<CommandOrdering.CmdGroupEnum, List<CtxMenuInfo>>)typeof(CtxMenuManager)
            .GetMethod("CreateItemsOrderedByGroup", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(manager, new object[] { "", new List<CtxMenuInfo> { cylinder, box } });

        Assert.Equal(new CtxMenuInfo[] { box, cylinder }, groups[CommandOrdering.CmdGroupEnum.SolidFeaturesGrp]);
    }
}
