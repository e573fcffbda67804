/*
 * Builds two context-menu pieces shown in a heads-up display: a separator item made from a ribbon
 * separator, and a frame background menu. The separator takes the ribbon separator's identifier,
 * reports itself as not selectable, and sets its separator image again whenever its draw display
 * list is requested. The background menu sets its background image in Initialize, not in its
 * constructor.
 */
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Containers;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls
{
    class FwCtxMenuSeparatorItem : ContextMenuItem
    {
        public FwCtxMenuSeparatorItem(HeadsUpDisplay headsUpDisplay, RibbonControlSeperator ribbonSeparator)
            : base(headsUpDisplay)
        {
            // Sharing the ribbon separator's identifier links this menu item to that ribbon
            // control.
            UniqueIdentifier = ribbonSeparator.UniqueIdentifier;

            SetImages(Statics.ContextMenuSeparator, Statics.ContextMenuSeparator, true);
        }

        /// <summary>
        /// Returns false in every case, so a separator is never selectable.
        /// </summary>
        public override bool IsSelectable
        {
            get { return false; }
        }
        
        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            // Setting the images again before the base class builds the list means the separator
            // image is drawn even if the images changed after construction.
            SetImages(Statics.ContextMenuSeparator, Statics.ContextMenuSeparator, true);
            return base.GetDrawDisplayList(modelDrawContext);
        }
    }

    class FwFrameBackgroundContextMenu : FrameBackgroundContextMenu
    {
        public FwFrameBackgroundContextMenu(Frame frame)
            : base(frame)
        { }

        public override void Initialize()
        {
            SetImages(Statics.ContextMenuBackGround, Statics.ContextMenuBackGround);
        }
    }
}
