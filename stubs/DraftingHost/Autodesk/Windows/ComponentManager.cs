// Stand-in for the ribbon library's component manager: the info center and the help button of the host's UI.
using Autodesk.Private.InfoCenter;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static PaletteMgr InfoCenterPaletteManager { get; set; } = new PaletteMgr();
        public static InfoCenterToolBar InfoCenterToolBar { get; set; } = new InfoCenterToolBar();
        public static HelpButton HelpButton { get; } = new HelpButton();
    }
}
