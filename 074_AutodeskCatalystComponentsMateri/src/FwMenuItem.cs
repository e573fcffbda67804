namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;

    /// <summary>
    /// Specialised MenuWindow item that overrides the bloom behviour
    /// </summary>
    public class FwMenuItem : ContextMenuItem
    {
        /// <summary>
        /// Constructs a FwMenuItem object
        /// </summary>
        /// <param name="headsUpDisplay">The parent HeadsUpDisplay that the item is being added to</param>
        public FwMenuItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
            // Items without an icon get the empty placeholder so every row keeps the same icon
            // column.
            if (Icon == null)
            {
                Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }
        }

        /// <summary>
        /// Gets the control margin of the item.
        /// </summary>
        protected override Margins ControlMargins
        {
            get
            {
                return Margins.Horizontal;
            }
        }

        /// <summary>
        /// Gets or sets the icon of the item.
        /// </summary>
        public override System.Drawing.Bitmap Icon
        {
            get
            {
                return (null == mIconSprite) ? null : mIconSprite.Texture.Bitmap;
            }

            set
            {
                Bitmap bitmap = value;
                // Each set builds a new texture and sprite; the getter hands back the sprite's
                // bitmap, not the value that was passed in.
                Display.Common.Texture texture = new Display.Common.Texture((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)Interfaces.Storage.GlobalStorageProvider.Instance, bitmap);
                mIconSprite = new ImageSprite((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)Interfaces.Storage.GlobalStorageProvider.Instance, texture);
            }
        }

        /// <summary>
        /// Gets whether the item is selectable.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                // The row itself can never become the selection; clicks are passed on through
                // OnClick instead.
                return false;
            }
        }

        /// <summary>
        /// Callback for when the menu is clicked.
        /// </summary>
        /// <param name="pathToObject">The path to the menu that has been clicked.</param>
        public override void OnClick(PathedObject pathToObject)
        {
            // The click is reported to the owning window before base handling, so the window
            // tracks the item even though no pick hit it.
            FireItemClickedEvent(this);
            base.OnClick(pathToObject);
        }

        /// <summary>
        /// Fires the HUD menu item clicked event.
        /// </summary>
        /// <param name="sender">The object that was clicked.</param>
        protected void FireItemClickedEvent(object sender)
        {
            // If the menu item is being clicked, it has not been hit
            // by a pick on the way out. We want to track it manually to see if it is supposed to
            // be closed if the context of the hud is changed
            CtxMenuWindow menuWindow = HeadsUpDisplay as CtxMenuWindow;
            // Items placed in a HUD that is not a CtxMenuWindow send no click event.
            if (menuWindow != null)
            {
                menuWindow.FireItemClickedEvent(this);
            }
        }
    }
}
