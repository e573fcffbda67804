using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.MaterialSelector.Plugin;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Menu item with an icon and text.
    /// </summary>
    public class CtxMenuItemButton : ContextMenuItemButton
    {
        bool mIsDefault;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="headsUpDisplay">pass parent.HeadsUpDisplay.  parent from constructor's param of CreateItem() </param>
        /// <param name="ribbonControlButton"></param>
        /// <param name="bDefault">whether the item should be hightlight as the "default" item for the menu.</param>
        public CtxMenuItemButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            : base(headsUpDisplay, ribbonControlButton)
        {
            IsDefault = bDefault;
            // A missing icon gets the shared empty icon so the caption stays aligned with items
            // that do have icons.
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;
        }

        public override string Caption
        {
            set
            {
                base.Caption = value;

                // The caption text is rebuilt by the base setter, so bolding and the size
                // recompute must follow it; the size is measured bold so the default entry is not
                // clipped.
                if (mCaptionText != null && mIsDefault)
                {
                    mCaptionText.Bold = true;
                    // Assumes the display's window is a ModelWindow; any other window type makes w
                    // null and the next line throws.
                    ModelWindow w = this.HeadsUpDisplay.Window as ModelWindow;
                    mTextSize = w.Renderer.ComputeSize(mCaptionText).Size;
                }
            }
        }

        internal bool IsDefault
        {
            get { return mIsDefault; }
            set
            {
                mIsDefault = value;
                // Covers IsDefault set after the caption exists; when set first, the Caption
                // setter applies the bold instead.
                if (mCaptionText != null && mIsDefault)
                {
                    mCaptionText.Bold = true;
                    ModelWindow w = this.HeadsUpDisplay.Window as ModelWindow;
                    mTextSize = w.Renderer.ComputeSize(mCaptionText).Size;
                }
            }
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Reapplied before each draw because Icon may have been set to null after
            // construction.
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;

            base.Draw(context);
        }

        /// <summary>
        /// Called when a user clicks on a menu item
        /// We notify the CtxMenuWindow that this menu item has been clicked,
        /// then call ModelHeadsUpDisplayItem's OnClick().
        /// </summary>
        /// <param name="pathToObject"></param>
        public override void OnClick(PathedObject pathToObject)
        {
            // The menu window is notified before the base click handling, so it sees the click
            // even if base handling closes or alters the menu.
            FireItemClickedEvent(this);
            base.OnClick(pathToObject);
        }

        /// <summary>
        /// notify the CtxMenuWindow that this menu item has been clicked.
        /// </summary>
        /// <param name="sender">pass null</param>
        protected void FireItemClickedEvent(object sender)
        {
            // Only a CtxMenuWindow receives the notification; under any other display the click
            // raises nothing here.
            CtxMenuWindow w = this.HeadsUpDisplay as CtxMenuWindow;
            if (w != null)
            {
                w.FireItemClickedEvent(this);
            }
        }
    }

    /// <summary>
    /// A menu item with a delete button.
    /// </summary>
    public class FwMenuDeleteButtonItem : FwMenuItem
    {
        ImageSprite mDelBtn;
        ImageSprite mDelBtnHl;
        bool mDelBtnActive;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="headsUpDisplay">pass parent.HeadsUpDisplay.  parent from constructor's param of CreateItem() </param>
        public FwMenuDeleteButtonItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;

            // Both sprites are created only when both bitmaps exist; otherwise mDelBtn stays null
            // and the Caption setter and Draw dereference it.
            if (Statics.ContextMenuItemDelete != null && Statics.ContextMenuItemDeleteHl != null)
            {
                mDelBtn = new ImageSprite(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance,
                    Statics.ContextMenuItemDelete);

                mDelBtnHl = new ImageSprite(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance,
                    Statics.ContextMenuItemDeleteHl);
            }
        }

        public override string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = value;

                // The text size is overwritten with the delete button's size so layout reserves
                // room for the button.
                mTextSize = mDelBtn.Extents.Size;
            }
        }

        /// <summary>
        /// Whether the delete button has been clicked.
        /// </summary>
        public bool IsDeletePerformed
        {
            get { return mDelBtnActive; }
        }
        
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Set the text size to accommodate the delete icon too.
            //
            mTextSize = mDelBtn.Extents.Size;

            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext != null)
            {
                base.Draw(context);//draw text etc.

                // Pushed after the base draw so only the delete button is drawn at eighty percent
                // opacity; the matching pop below must stay paired.
                modelContext.PushAttribute(OpacityAttribute.AbsoluteEightyPercentage);

                // Update the extents of the sprite for the delete button.
                //
                // Remember that the delete button's bitmap image is of different size than the icon's.
                // Need different extents for each.
                //
                // Note: Point.Y is set to icon's; Point.X is set in mDelBtnHl.Extents, mDelBtn.Extents
                //
                if (mDelBtn != null && mDelBtnHl != null)
                {
                    // width - buttondelwidth - rightmargin - rightborder
                    mDelBtn.Extents = new Rectangle(
                        Extents.Location.X + Extents.Width - mDelBtn.Extents.Width - ContextMenuItem.PADDING.Right - ContextMenuItem.OFFSET_FOR_BOLDER,
                        mIconSprite.Extents.Location.Y, mDelBtn.Texture.Bitmap.Width, mDelBtn.Texture.Bitmap.Height);
                    // Uses the highlight sprite's own width because the two bitmaps may differ in
                    // size; X is right-aligned inside padding and border.
                    mDelBtnHl.Extents = new Rectangle(
                        Extents.Location.X + Extents.Width - mDelBtnHl.Extents.Width - ContextMenuItem.PADDING.Right - ContextMenuItem.OFFSET_FOR_BOLDER,
                        mIconSprite.Extents.Location.Y, mDelBtnHl.Texture.Bitmap.Width, mDelBtnHl.Texture.Bitmap.Height);

                    // Unfortunately, the ModelHeadsUpDisplayItem.Highlighted does not work.
                    // Use this Windows call for a workaround.
                    Point p = Cursor.Position;
                    // The screen cursor position is converted to the document window's client
                    // coordinates to match the sprite extents.
                    p = HeadsUpDisplay.Application.ActiveDocument.DefaultWindow.PointToClientWindow(p);
                    if (mDelBtn.Extents.Contains(p))
                    {
                        // The hover state decided while drawing is what IsDeletePerformed reports,
                        // so it reflects the cursor at the last draw.
                        mDelBtnActive = true;
                        modelContext.Draw(mDelBtnHl);
                    }
                    else
                    {
                        mDelBtnActive = false;
                        modelContext.Draw(mDelBtn);
                    }
                }

                modelContext.PopAttribute();
            }
        }
    }
}
