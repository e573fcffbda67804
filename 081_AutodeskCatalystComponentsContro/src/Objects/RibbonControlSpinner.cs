/*
 * Spinner model whose properties either go through the support layer or use local fields. The
 * choice depends on whether the control has underlying controls and a support object that handles
 * spinners, a test repeated in each synchronized accessor. Otherwise values are kept in protected
 * fields. Change, IsEditable, Value and Image follow this path, Maximum and Minimum are always
 * local, and Handler advises and unadvises as in the other models.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlSpinner : RibbonControl, IRibbonControlSpinner
    {
        #region Variables

        /// <summary>
        /// Untyped, so the numeric type of the change, bounds and value is left to callers and
        /// support; nothing here checks that the value lies between minimum and maximum.
        /// </summary>
        protected Object mChange;
        protected Object mMaximum;
        protected Object mMinimum;
        protected Boolean mIsEditable;
        protected Object mValue;
        protected IRibbonControlSpinnerHandler mHandler;
        #endregion
        #region Constructors

        public RibbonControlSpinner(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
        }

        #endregion

        #region IRibbonControlSpinner Implmentation
        public Object Change
        {
            get
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                // Change does not cache: once backed by underlying controls it reads only from
                // support, and a value stored earlier in mChange is not returned.
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    return SupportForRibbonControlSpinner.GetChange(this);
                }
                else
                {
                    return mChange;
                }
            }
            
            set
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    // When backed, the value goes only to support and mChange is left as it was.
                    // If the underlying controls later drop to zero, the getter falls back to that
                    // older local value.
                    SupportForRibbonControlSpinner.SetChange(this, value);
                }
                else
                {
                    mChange = value;
                }
            }
        }

        public Object Maximum
        {
            get
            {
                return mMaximum;
            }
            
            set
            {
                mMaximum = value;
            }
        }

        public Object Minimum
        {
            get
            {
                return mMinimum;
            }
            
            set
            {
                mMinimum = value;
            }
        }

        public Boolean IsEditable
        {
            get
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    // Unlike Change, the value read back from support is also cached in the field,
                    // so the local copy holds the last state seen.
                    return mIsEditable = SupportForRibbonControlSpinner.GetIsEditable(this);
                }
                else
                {
                    return mIsEditable;
                }
            }
            
            set
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    SupportForRibbonControlSpinner.SetIsEditable(this, value);
                }
                // Stored locally in both branches, so the field stays current even when support
                // also receives the value.
                mIsEditable = value;
            }
        }

        /// <summary>
        /// Virtual so derived spinners can change how the value is read or written.
        /// </summary>
        public virtual Object Value
        {
            get
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    // Same caching read as IsEditable. For example, if support reports 5, the
                    // field becomes 5, and if the control later has no underlying controls the
                    // getter still returns 5.
                    return mValue = SupportForRibbonControlSpinner.GetValue(this);
                }
                else
                {
                    return mValue;
                }
            }
            
            set
            {
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;
                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    SupportForRibbonControlSpinner.SetValue(this, value);
                }
                mValue = value;
            }
        }

        public override Bitmap Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                // Image follows Change's pattern rather than Value's. When backed, only support
                // gets the bitmap and base.Image is not updated, so the getter, which always reads
                // base.Image, does not show that bitmap.
                ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;

                if ((this.UnderlyingControls.Count > 0) && (SupportForRibbonControlSpinner != null))
                {
                    SupportForRibbonControlSpinner.SetImage(this, value);
                }
                else
                {
                    base.Image = value;
                }
            }
        }

        public IRibbonControlSpinnerHandler Handler
        {
            get
            {
                return mHandler;
            }
            set
            {
                // The previous handler is unadvised before the new one is advised; null detaches.
                if (mHandler != null)
                {
                    mHandler.UnAdvise(this);
                }

                mHandler = value;

                if (mHandler != null)
                {
                    mHandler.Advise(this);
                }
            }
        }
        /// <summary>
        /// Returns a fixed type name; derived spinners can override it to report their own.
        /// </summary>
        public virtual string GetSpinnerType()
        {
            string SpinnerType = "RibbonControlSpinner";

            return SpinnerType;
        }

        #endregion

        #region Interface IRibbonControl Implementation

        /// <summary>
        /// Does nothing if Support is not an ISupportForRibbonControlSpinner.
        /// </summary>
        public override void UpdateTooTip()
        {
            ISupportForRibbonControlSpinner SupportForRibbonControlSpinner = this.Support as ISupportForRibbonControlSpinner;

            if (SupportForRibbonControlSpinner != null)
                SupportForRibbonControlSpinner.UpdateToolTips(this);
        }

        #endregion
    }
}
