/*
 * Wraps a ribbon separator as a context menu entry that cannot be selected and shows the shared
 * separator image for both of its images. The constructor sets these images once, and every draw
 * call sets them again before the base class builds the display list.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.MaterialSelector.Plugin;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    internal class CtxMenuSeparatorItem : ContextMenuItem
    {
        public CtxMenuSeparatorItem(HeadsUpDisplay headsUpDisplay, RibbonControlSeperator ribbonSeparator)
            : base(headsUpDisplay, ribbonSeparator)
        {
            // The entry reuses the separator's identifier, so both report the same value.
            UniqueIdentifier = ribbonSeparator.UniqueIdentifier;

            SetImages(Statics.ContextMenuSeparator, Statics.ContextMenuSeparator, true);
        }

        public override bool IsSelectable { get { return false; } }

        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            // Setting the images again means the base draws the separator image even if the images
            // were changed after construction.
            SetImages(Statics.ContextMenuSeparator, Statics.ContextMenuSeparator, true);
            return base.GetDrawDisplayList(modelDrawContext);
        }
    }
}
