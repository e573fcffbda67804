// Stand-in for the framework's overlay controls: what a marking menu shows in one slot (caption,
// icon and the value the item runs), as laid out by the menu's AddItem.
using System.Drawing;
using Autodesk.Catalyst.Components.MarkingMenuLink;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class MarkingMenuSlot
    {
        public Position Position { get; set; }

        public string Text { get; set; }

        public Bitmap Icon { get; set; }

        public string Value { get; set; }
    }
}
