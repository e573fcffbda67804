using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Core;

using System.Drawing;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// <see cref="RibbonControlCheckBox"/> defines a <see cref="RibbonControlButton"/> which has a <see cref="Button.Image"/> and <see cref="Button.Icon"/> which show the check status of the control.
    /// </summary>
    public class RibbonControlCheckBox : RibbonControlButton, IRibbonControlCheckBox
    {
        #region Private Members

        private Bitmap mUnCheckedImage;
        private bool? mCheckState = null;

        #endregion

        #region Constructor

        internal RibbonControlCheckBox(string uniqueIdentifier) : base(uniqueIdentifier)
        {

        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the embeded image which shows the status of the control as unchecked.
        /// </summary>
        /// <value>The embeded image which shows the status of the control as unchecked.</value>
        public Bitmap UnCheckedImage
        {
            get
            {
                // The contour image is built once, from Image if set and otherwise from Icon at
                // 16x16, and then cached. If both are null the getter returns null and tries again
                // next time.
                if (mUnCheckedImage == null)
                {
                    if (this.Image != null)
                    {
                        mUnCheckedImage = Singletons.ImageCacheManager.GetContourFromImage(this.Image);
                    }
                    else if (this.Icon != null)
                    {
                        mUnCheckedImage = Singletons.ImageCacheManager.GetContourFromIcon(this.Icon, new Size(16, 16));
                    }
                }
                return mUnCheckedImage;
            }
            set { mUnCheckedImage = value; }
        }

        /// <summary>
        /// Gets or sets whether the control is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // A null (indeterminate) state reads as unchecked.
                bool? state = this.CheckState;
                return state != null && (bool)state;
            }
            set
            {
                this.CheckState = value;
            }
        }

        /// <summary>
        /// Gets or sets the CheckState of the control.
        /// </summary>
        public bool? CheckState
        {
            // When a check-box support layer is attached it owns the state, and the local field is
            // neither read nor written; IsChecked goes through this property.
            get
            {
                if (this.Support is ISupportForRibbonControlCheckBox)
                {
                    return (this.Support as ISupportForRibbonControlCheckBox).GetCheckState(this);
                }
                
                return mCheckState;
            }
            set
            {
                if (!(this.Support is ISupportForRibbonControlCheckBox))
                {
                    this.mCheckState = value;
                }
                else
                {
                    (this.Support as ISupportForRibbonControlCheckBox).SetCheckState(this, value);
                }
            }
        }
        #endregion
    }
}
