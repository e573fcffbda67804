using System.Linq;
using System.Reflection;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.PlugIn;
using Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Properties;
using Xunit;

// The modeller's start, behind its time-out check (../ModellerStart.cs), loads the plug-in (OnActivate, OnCreateUI):
// its manager builds the marking menus from the structure configuration in the part's resources and lays out their items.
public class MarkingMenuLayoutTests
{
    [Fact]
    public void TheStart_LaysOutTheCommandMenu()
    {
        var application = ModellerStart.Run(typeof(MarkingMenuPlugIn).Assembly.Location);
        var manager = (FwMarkingMenuControlManager)typeof(MarkingMenuPlugIn).GetField("mMgr", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(application.PlugIns.OfType<MarkingMenuPlugIn>().Single());

        Assert.Equal(new[] { "Env3DComponentActive", "CmdActive", "Env2DNoCmd" }, manager.Menus.Keys.ToArray());
        CircularMarkingMenu cmdMenu = manager.Menus["CmdActive"];
        Assert.IsType<FwCmdMarkingMenu>(cmdMenu);
        // OK and Cancel get the menu's own captions; a command with no ribbon control (the framework's Undo) shows its name.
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
