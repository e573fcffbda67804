// Stand-in for the framework's overlay controls: one item of a marking menu as the menu structure
// configuration gives it (command name, slot, item type).
using Autodesk.Catalyst.Components.MarkingMenuLink;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class MarkingMenuStructItemInfo
    {
        public string Name { get; set; }

        public Position Position { get; set; }

        public string Type { get; set; }
    }
}
