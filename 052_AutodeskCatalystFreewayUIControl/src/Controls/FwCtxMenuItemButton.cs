/*
 * Context-menu entry that wraps a ribbon button, draws its background from a shared image set
 * chosen by its position in the menu and its selected or highlighted state, and shows a
 * placeholder icon when it has none. An item flagged as default gets a bold caption, and its text
 * size is measured again when the caption or the flag changes, so layout uses the bold width. A
 * click is first reported to the owning menu window, if that window is a CtxMenuWindow, and then
 * passed to the base button.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls
{
    using System;
    using System.Drawing;

    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Core.Graph;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
    using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;

    public class FwCtxMenuItemButton : ContextMenuItemButton
    {
        /// <summary>
        /// Whether this item is the menu's default; the Caption and IsDefault setters read it to
        /// decide on bold text.
        /// </summary>
        private bool mIsDefault;

        #region Properties

        public override string Caption
        {
            set
            {
                // The base setter runs first so that mCaptionText holds the new text before it is
                // styled and measured; while mCaptionText is still null nothing more happens here.
                base.Caption = value;

                if ((mCaptionText != null) && mIsDefault)
                {
                    // Bold is applied before measuring, since a bold caption is wider and
                    // mTextSize must match what is drawn.
                    mCaptionText.Bold = true;

                    ModelWindow modelWindow = (this.HeadsUpDisplay.Window as ModelWindow);
                    mTextSize = modelWindow.Renderer.ComputeSize(mCaptionText).Size;
                }
            }
        }

        internal bool IsDefault
        {
            get
            {
                return mIsDefault;
            }
            set
            {
                // Applies the same styling as the Caption setter, so once a caption text exists it
                // does not matter whether Caption or IsDefault is set first.
                mIsDefault = value;

                if ((mCaptionText != null) && mIsDefault)
                {
                    mCaptionText.Bold = true;

                    ModelWindow modelWindow = (this.HeadsUpDisplay.Window as ModelWindow);
                    mTextSize = modelWindow.Renderer.ComputeSize(mCaptionText).Size;
                }
            }
        }

        #endregion


        #region Methods

        #region Virtual

        /// <summary>
        /// bDefault goes through the IsDefault property rather than the field, so a caption text
        /// that the base constructor may already have created is bolded and measured at once.
        /// </summary>
        public FwCtxMenuItemButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            :base(headsUpDisplay, ribbonControlButton)
        {
            IsDefault = bDefault;

            // A button without an icon gets the shared empty icon, so every item has an icon slot
            // to draw.
            if(Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;
        }
       
        /// <summary>
        /// Picks the background for the current position and state. Selected takes priority over
        /// Highlighted, which takes priority over normal, and the same image goes to both image
        /// arguments. For example, a Bottom item that is highlighted but not selected gets
        /// ContextMenuItemBottomHL.
        /// </summary>
        protected override void SetBackGroundImages()
        {
            switch (MenuItemPosition)
            {
                case MenuItemLocation.Top:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemTopActive,Statics.ContextMenuItemTopActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemTopHL, Statics.ContextMenuItemTopHL, true);
                        else
                            SetImages(Statics.ContextMenuItemTopNormal, Statics.ContextMenuItemTopNormal, true);
                        break;
                    }
                case MenuItemLocation.Middle:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemMiddleActive, Statics.ContextMenuItemMiddleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemMiddleHL, Statics.ContextMenuItemMiddleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemMiddleNormal, Statics.ContextMenuItemMiddleNormal, true);
                        break;
                    }
                case MenuItemLocation.Bottom:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemBottomActive, Statics.ContextMenuItemBottomActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemBottomHL, Statics.ContextMenuItemBottomHL, true);
                        else
                            SetImages(Statics.ContextMenuItemBottomNormal, Statics.ContextMenuItemBottomNormal, true);
                        break;
                    }
                case MenuItemLocation.Single:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemSingleActive, Statics.ContextMenuItemSingleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemSingleHL, Statics.ContextMenuItemSingleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemSingleNormal, Statics.ContextMenuItemSingleNormal, true);
                        break;
                    }
                // Any position other than the four named ones falls back to the Middle images.
                default:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemMiddleActive, Statics.ContextMenuItemMiddleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemMiddleHL, Statics.ContextMenuItemMiddleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemMiddleNormal, Statics.ContextMenuItemMiddleNormal, true);
                        break;
                    }
            }
        }
        public override void Draw(HeadsUpDisplayDrawContext context)
        {
          
            // Repeats the constructor's fallback in case Icon was cleared after construction, so
            // base.Draw always has an icon.
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;

            base.Draw(context);
        }

        public override void OnClick(PathedObject pathToObject) 
        {
            // The window's item-clicked event is raised before the base click handling runs.
            FireItemClickedEvent(this);
            base.OnClick(pathToObject);
        }

        protected void FireItemClickedEvent(object sender)
        {
            // Only a CtxMenuWindow host is notified; for any other HeadsUpDisplay the call does
            // nothing. The window receives this button rather than the sender argument.
            CtxMenuWindow cmw = this.HeadsUpDisplay as CtxMenuWindow;

            if (cmw != null)
                cmw.FireItemClickedEvent(this);
        }
        #endregion Virtual
        #endregion

    }
}
