/*
 * Extends the ribbon checklist button so that, when IsToggle is set, its icon follows the checked
 * state of its checkable items. All checked shows OnImage, none checked shows OffImage, and a mix
 * shows MixedImage. DoUpdate refreshes that icon first and then hands the rest of the update to
 * UpdateUIUtil. Opening and closing the drop-down set and clear the shared popup-opened flag on
 * InvFlowRibbonControl.
 */
using System;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonChecklistButton 
        : FlowRibbonChecklistButton
        , IInvToggleButton
        , IInvFlowRibbonUpdateUI
    {
        public InvFlowRibbonChecklistButton()
        {
            DropDownOpened += new EventHandler<EventArgs>(InvFlowRibbonChecklistButton_DropDownOpened);
            DropDownClosed += new EventHandler<EventArgs>(InvFlowRibbonChecklistButton_DropDownClosed);
        }

        /// <summary>
        /// Recomputes the icon first, then returns whatever UpdateUIUtil.DoUpdateUI reports for
        /// this button.
        /// </summary>
        public bool DoUpdate(bool maintainHiddenItems, bool firstTime)
        {
            UpdateImage();
            return UpdateUIUtil.DoUpdateUI(this, maintainHiddenItems, firstTime);
        }
        private void UpdateImage()
        {
            // A button that is not a toggle keeps whatever image it already has.
            if (IsToggle)
            {
                bool isAllOn = true;
                bool isAllOff = true;

                // Only checkable RibbonCommandItem entries count; other items leave both flags
                // untouched. With no checkable items both flags stay true, so the all-on branch
                // wins and OnImage is chosen. Example: checked, unchecked, checked clears both
                // flags, which gives MixedImage.
                foreach (object item in Items)
                {
                    if (item is RibbonCommandItem)
                    {
                        RibbonCommandItem commandItem = item as RibbonCommandItem;

                        if (commandItem.IsCheckable && !commandItem.IsChecked)
                        {
                            isAllOn = false;
                        }
                        else if (commandItem.IsCheckable && commandItem.IsChecked)
                        {
                            isAllOff = false;
                        }
                    }
                }

                string imageId = null;

                if (isAllOn)
                {
                    imageId = OnImage;
                }
                else if (isAllOff)
                {
                    imageId = OffImage;
                }
                else
                {
                    imageId = MixedImage;
                }

                // Images are rebuilt only when the chosen id differs from the stored one, so
                // repeated updates with an unchanged state do no image work.
                if (imageId != InvControls.GetImageId(this))
                {
                    InvControls.SetImageId(this, imageId);

                    // Both sizes are regenerated from the image id stored just above, so the id
                    // must be set before these calls.
                    this.Image = InvFlowRibbonUtil.Image(this, false);
                    this.LargeImage = InvFlowRibbonUtil.Image(this, true);
                }
            }
        }

        void InvFlowRibbonChecklistButton_DropDownOpened(object sender, EventArgs e)
        {
            InvFlowRibbonControl.SetPopupOpenedFlag(true);
        }

        void InvFlowRibbonChecklistButton_DropDownClosed(object sender, EventArgs e)
        {
            InvFlowRibbonControl.SetPopupOpenedFlag(false);
        }

        /// <summary>
        /// Like the other image and toggle properties, raises a change notification only when the
        /// value actually differs.
        /// </summary>
        public string OnImage
        {
            get { return m_OnImage; }
            set
            {
                if (m_OnImage != value)
                {
                    m_OnImage = value;
                    NotifyPropertyChanged("OnImage");
                }
            }
        }
        public string OffImage
        {
            get { return m_OffImage; }
            set
            {
                if (m_OffImage != value)
                {
                    m_OffImage = value;
                    NotifyPropertyChanged("OffImage");
                }
            }
        }
        public string MixedImage
        {
            get { return m_MixedImage; }
            set
            {
                if (m_MixedImage != value)
                {
                    m_MixedImage = value;
                    NotifyPropertyChanged("MixedImage");
                }
            }
        }
        public bool IsToggle
        {
            get { return m_IsToggle; }
            set
            {
                if (m_IsToggle != value)
                {
                    m_IsToggle = value;
                    NotifyPropertyChanged("IsToggle");
                }
            }
        }

        #region Private Variables
        private string m_OnImage;
        private string m_OffImage;
        private string m_MixedImage;
        private bool m_IsToggle;
        #endregion
    }
}
