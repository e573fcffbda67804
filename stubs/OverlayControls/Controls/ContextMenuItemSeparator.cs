// Stand-in for the framework's overlay controls: the separator line between groups of menu entries.
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ContextMenuItemSeparator : ContextMenuItem
    {
        public ContextMenuItemSeparator(HeadsUpDisplay headsUpDisplay, RibbonControlSeperator separator)
            : base(headsUpDisplay, separator)
        {
            SetImages(PlugIn.Statics.ContextMenuSeparatorWithoutTitle, PlugIn.Statics.ContextMenuSeparatorWithoutTitle, true);
        }

        public override bool IsSelectable
        {
            get { return false; }
        }
    }
}
