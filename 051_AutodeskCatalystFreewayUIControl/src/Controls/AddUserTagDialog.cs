/*
 * Builds a tag entry dialog on top of the base keyword dialog. Below the keyword field it adds an
 * expandable row holding a tag combo box and a value edit box. Compose creates these controls once
 * and records their starting sizes, and ResetData later restores those sizes and the dialog width
 * so a reused dialog opens at its first layout. Show works only while the dialog is hidden: it
 * binds the dialog to the active document and window, refills the combo box from that document's
 * recent tags, then lets the base Show reset and display it.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using static Autodesk.Catalyst.Components.Display.Geometry.Text;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;
    using System.Drawing;

    public class AddUserTagDialog : BaseUserTagDialog
    {
        /// <summary>
        /// Height shared by the row controls; the spacer and the value box both use it.
        /// </summary>
        const int ControlHeight = 20;
        
        RowContainer mTagRow = null;

        FwComboBox mTagComboBox1 = null;
        FwEditControl mValueEditControl1 = null;
               
        Size mValueEditControlSize = new Size(80, ControlHeight);
        /// <summary>
        /// Width the dialog bounds return to in ResetData; the height is kept as it is.
        /// </summary>
        int mBufferedInitialWidth = 100;
        Size mTagRowSize = new Size();
        Size mComboBoxInitialSize = new Size();

        public AddUserTagDialog(Application application, Document document)
            : base(application, document)
        {    
        }

        protected override void Compose()
        {
            // Nothing is composed until a control view exists and layout is enabled, so every
            // control field here stays null before that.
            if (mControlView == null || mPerformLayout == false)
            {
                return;
            }

            // Create the name value edit control
            base.Compose();
            mTagNameValueEditControl.UniqueIdentifier = DialogItemNames.UserTagKeyValuePairItem;

            // Create expand/contract button
            CreateExpandButton();
            // The expand button is added to the view only when one was created.
            if (null != ExpandButton)
            {
                mControlView.Add(ExpandButton);
            }

            mExpControlView = new ControlView(this);
            mTagRow = new RowContainer(this);

            mTagComboBox1 = new FwComboBox(this);
            mTagComboBox1.UniqueIdentifier = DialogItemNames.UserTagComboBoxItem;
            // NEW (EDIT) box is required item
            mTagComboBox1.Add(FwComboBox.FwComboItemType.Edit, CommonRes.IDS_Label_New);

            // Add tag names from recently used list
            FreewayDocument fwDoc = Document as FreewayDocument;
            // The editable New entry always comes first, followed by the document's recent tags in
            // the order the document gives them.
            var tagNames = fwDoc.RecentUserTags;
            foreach (var tag in tagNames)
            {
                mTagComboBox1.Add(tag);
            }

            // Tag combo box
            mTagRow.Add(mTagComboBox1);
            // Sizes are captured right after the controls are added, so ResetData can bring them
            // back after they have been resized.
            mComboBoxInitialSize = mTagComboBox1.Extents.Size;

            {
                FillerControl fillerControl = new FillerControl(this);
                // A 10 by 20 spacer keeps the value box apart from the combo box.
                fillerControl.Extents = new Rectangle(0, 0, 10, ControlHeight);
                mTagRow.Add(fillerControl);

                // Add edit box for value
                mValueEditControl1 = new FwEditControl(this);
                mValueEditControl1.UniqueIdentifier = DialogItemNames.UserTagValueItem;
                mValueEditControl1.Actived = true;
                mValueEditControl1.Text = "";
                mValueEditControl1.Readonly = false;
                mValueEditControl1.Alignment = TextAlignment.Left;
                mValueEditControl1.Multiline = false;
                mValueEditControl1.Extents = new Rectangle(mValueEditControl1.Extents.Location, mValueEditControlSize);
                // The value box gets a fixed 80 by 20 size.
                mValueEditControl1.SizeFixed = true;
                mTagRow.Add(mValueEditControl1);
                mExpControlView.Add(mTagRow);

                // remember the size of the control
                mTagRowSize = mTagRow.Extents.Size;
            }
        }
        
        protected override void ResetData()
        {
            base.ResetData();
            // Clears the chosen combo entry and the value text, then restores the sizes recorded
            // in Compose, so Compose must have run before this.
            mTagComboBox1.ResetActiveItem();         
            mValueEditControl1.Text = "";
            mValueEditControl1.Extents = new Rectangle(mValueEditControl1.Extents.Location, mValueEditControlSize);
            mTagRow.Extents = new Rectangle(mTagRow.Extents.Location, mTagRowSize);
            mTagComboBox1.Extents = new Rectangle(mTagComboBox1.Extents.Location, mComboBoxInitialSize);
            this.Bounds = new Rectangle(this.Bounds.Location, new Size(mBufferedInitialWidth, this.Bounds.Height));
        }              
        /// <summary>
        /// Rebuilds the list from scratch on each show so tags added to the document since the last
        /// show appear, with New kept first; RefreshLayout asks for a new layout because the list
        /// length may have changed.
        /// </summary>
        private void UpdateTagComboList()
        {           
            FreewayDocument fwDoc = Document as FreewayDocument;
            var tagNames = fwDoc.RecentUserTags;

            if (mTagComboBox1 != null)
            {
                mTagComboBox1.Reset();
                mTagComboBox1.Add(FwComboBox.FwComboItemType.Edit, CommonRes.IDS_Label_New);

                foreach (var tag in tagNames)
                {
                    mTagComboBox1.Add(tag);
                }
            }

            RefreshLayout = true;      
        }

        public override void Show()
        {
            if ((IsShowing()) == false)
            {
                this.Document = this.Application.ActiveDocument;
                this.Window = this.Document.DefaultWindow;
                // The list is refilled before base.Show, whose ResetData then clears the active
                // combo item.
                UpdateTagComboList();
                base.Show();
            }
        }

        public string AdvancedTag
        {
            get
            {               
                // Both values are trimmed of spaces only; a null text stays null.
                return TrimString(mTagComboBox1.Text);
            }
        }

        public string AdvancedValue
        {
            get
            {            
                return TrimString(mValueEditControl1.Text);
            }
        }
    }
}
