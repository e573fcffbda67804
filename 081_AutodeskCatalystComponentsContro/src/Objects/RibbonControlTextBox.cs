/*
 * Text-box model in which Prompt, focus selection and image location are stored locally. Text is
 * routed to the support layer once the control has underlying controls and a support object that
 * handles text boxes; otherwise it is kept in the base class.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;


namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlTextBox : RibbonControl, IRibbonControlTextBox
    {

        #region Variables

        /// <summary>
        /// Plain stored settings; this class forwards none of them to support.
        /// </summary>
        private string mPrompt;

        private RibbonTextBoxImageLocation mImageLocation;

        private bool mSelectTextOnFocus;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for RibbonControlTextBox Class
        /// </summary>
        /// <param name="uniqueIdentifier"></param>
        internal RibbonControlTextBox(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {

        }
        #endregion

        #region IRibbonControlTextBox Implementation

        /// <summary>
        /// Gets/Sets the Prompt property.
        /// </summary>
        public string Prompt
        {
            get
            {
                return mPrompt;
            }
            set
            {
                mPrompt = value;
            }
        }


        public bool SelectTextOnFocus
        {
            get
            {
                return mSelectTextOnFocus;
            }
            set
            {
                mSelectTextOnFocus = value;
            }
        }

        public RibbonTextBoxImageLocation ImageLocation
        {
            get
            {
                return mImageLocation;
            }
            set
            {
                mImageLocation = value;
            }
        }

        /// <summary>
        /// Overrides the base Text so that reads and writes can be redirected to support.
        /// </summary>
        public override string Text
        {
            get
            {

                ISupportForRibbonControlTextBox SupportForRibbonControlTextBox = this.Support as ISupportForRibbonControlTextBox;

                // In the backed case the text is read only from support and is not copied into
                // base.Text.
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlTextBox != null))
                {
                    return SupportForRibbonControlTextBox.GetText(this);
                }
                else
                {
                    return base.Text;
                }
            }
            set
            {
                ISupportForRibbonControlTextBox SupportForRibbonControlTextBox = this.Support as ISupportForRibbonControlTextBox;

                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlTextBox != null))
                {
                    // When backed, the value goes only to support and base.Text keeps its earlier
                    // value. For example, set "A" before backing and "B" after; if the underlying
                    // controls drop to zero, the getter returns "A" again.
                    SupportForRibbonControlTextBox.SetText(this, value);
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        #endregion
    }
}
