using System.Linq;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties;
using Xunit;

// The plug-in's start (OnActivate, OnCreateUI): the manager builds the marking menus from the
// structure configuration in the part's resources and lays out their items.
public class MarkingMenuLayoutTests
{
    [Fact]
    public void CreateControls_LaysOutTheCommandMenu()
    {
        var application = new Autodesk.Catalyst.Components.Framework.Objects.Application();
        var manager = new FwMarkingMenuControlManager(application, MarkingMenuRes.MarkingMenuStructConfig);
        manager.CreateControls();

        Assert.Equal(new[] { "Env3DComponentActive", "CmdActive", "Env2DNoCmd" }, manager.Menus.Keys.ToArray());
        CircularMarkingMenu cmdMenu = manager.Menus["CmdActive"];
        Assert.IsType<FwCmdMarkingMenu>(cmdMenu);
        // OK and Cancel get the menu's own captions; the unregistered command shows its name.
        MarkingMenuSlot ok = cmdMenu.Slots.Single(s => s.Position == Position.Position6);
        Assert.Equal(MarkingMenuRes.IDS_Label_OK, ok.Text);
        Assert.NotNull(ok.Icon);
        Assert.Equal(MarkingMenuRes.IDS_Label_Cancel, cmdMenu.Slots.Single(s => s.Position == Position.Position2).Text);
        Assert.Equal("Undo", cmdMenu.Slots.Single(s => s.Position == Position.Position4).Text);
        // A menu holding the context-menu item gets the overflow list.
        Assert.True(cmdMenu.HasOverflowMenu);
        Assert.Equal(MarkingMenuRes.IDS_Label_ContextMenu,
            manager.Menus["Env2DNoCmd"].Slots.Single(s => s.Position == Position.Position6).Text);
    }
}
