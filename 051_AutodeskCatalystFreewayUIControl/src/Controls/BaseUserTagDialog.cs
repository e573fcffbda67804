/*
 * Provides the shared keyword entry dialog: a label and one edit box, plain or with a drop-down,
 * inside an expanding heads-up dialog that can be dragged. Compose builds the controls and records
 * the label size. Show resets everything before displaying, and ResetData rebinds to the active
 * document and restores the edit box size and empty text. GetNameValue reads the entry back and
 * splits a comma-separated name and value.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using static Autodesk.Catalyst.Components.Display.Geometry.Text;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;
    using System;
    using System.Drawing;
    using System.Linq;

    public class BaseUserTagDialog : ExpandingDlg
    {
        protected FwEditControl mTagNameValueEditControl = null;
        /// <summary>
        /// Picks the drop-down edit box in Compose, so it has to be set before Compose runs.
        /// </summary>
        protected bool mbUseDropDownEditControl = false;
        /// <summary>
        /// Requested edit box size; the drop-down variant keeps 20 pixels less width for its
        /// button.
        /// </summary>
        Size mValueEditControlSize = new Size(230, 25);
        SimpleText mText = null;
        Size mSimpleTextSize = new Size();
           
        public BaseUserTagDialog(Application application, Document document)
            : base(application, document)
        {
            mPadding.Bottom = 8;
        }

        protected override void Compose()
        {
            if (mControlView == null || mPerformLayout == false)
            {
                return;
            }

            mText = new SimpleText(this);
            mText.Text = CommonRes.IDS_Label_Keyword;
            // The label's starting size is saved so ResetData can restore it.
            mSimpleTextSize = mText.Extents.Size;
            mControlView.Add(mText);

            if (mbUseDropDownEditControl == true)
            {
                mTagNameValueEditControl = new FwEditControlWithDropDown(this);
            }
            else
            {
                mTagNameValueEditControl = new FwEditControl(this);
            }

            mTagNameValueEditControl.Actived = true;
            mTagNameValueEditControl.Text = "";
            mTagNameValueEditControl.Readonly = false;
            mTagNameValueEditControl.Alignment = TextAlignment.Left;
            mTagNameValueEditControl.Multiline = false;            
            mTagNameValueEditControl.Extents = new Rectangle(mTagNameValueEditControl.Extents.Location, mValueEditControlSize);
            mTagNameValueEditControl.SizeFixed = true;
            mControlView.Add(mTagNameValueEditControl);
        }
        
        protected override HeadsUpDisplayCompositeBehavior GetDialogBehavior()
        {
            HeadsUpDisplayCompositeBehavior retVal = base.GetDialogBehavior();
            if (null != retVal)
            {
                // Adds a drag behavior that refuses area selection while it is active; it is
                // skipped when the base returns no composite behavior.
                retVal.AddBehavior(new UserTagDialogDragBehavior(this));

            }

            return retVal;
        }

        public override void Show()
        {
            if ((IsShowing()) == false)
            {
                // ResetData runs only when the dialog is hidden, so a dialog that is already
                // showing keeps its input.
                ResetData();
                base.Show();
            }
        }

        protected override void ResetData()
        {
            // Rebinds to the document that is active now, so the dialog follows document switches
            // between shows.
            this.Document = this.Application.ActiveDocument;
            this.Window = this.Document.DefaultWindow;
            base.ResetData();
            // reset controls position and size
            mTagNameValueEditControl.Extents = new Rectangle(mTagNameValueEditControl.Extents.Location, mValueEditControlSize);
            mTagNameValueEditControl.Text = "";
            mText.Extents = new Rectangle(mText.Extents.Location, mSimpleTextSize);
        }

        /// <summary>
        /// Hides an inherited member of the same name. Input "color, red" gives name "color" and
        /// value "red"; "a,b,c" gives "a" and "b" and drops the rest; ",x" gives an empty name.
        /// Without a comma, the whole trimmed text becomes the name and the value stays empty.
        /// </summary>
        public new void GetNameValue(out string name, out string value)
        {
            name = string.Empty;
            value = string.Empty;

            if ((mTagNameValueEditControl != null) && (mTagNameValueEditControl.Text != null))
            {
                var userInput = TrimString(mTagNameValueEditControl.Text);

                bool commaExisted = userInput.Contains(",");
                if (commaExisted == true)
                {
                    var result = new string[2];
                    result = userInput.Split(new char[] { ',' });

                    if (result != null)
                    {
                        if (result.Count() > 0)
                        {
                            name = TrimString(result[0]);
                        }

                        if (result.Count() > 1)
                        {
                            value = TrimString(result[1]);
                        }
                    }                                   
                }
                else
                {
                    name = userInput;
                }         
            }
        }

        /// <summary>
        /// Trims only space characters, so tabs remain; a null input returns null.
        /// </summary>
        protected string TrimString(string inpString)
        {
            string trimmedString = null;
            if (inpString != null)
            {
                trimmedString = inpString.Trim(new char[] { ' ' });
            }

            return trimmedString;
        }       
    }
}
