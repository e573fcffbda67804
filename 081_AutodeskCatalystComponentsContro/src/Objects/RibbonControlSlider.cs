/*
 * Describes a ribbon slider. Range, tick and text box settings are plain stored values. Value goes
 * through an ISupportForRibbonControlSlider once the control has underlying controls, while
 * tooltip refreshes use that support whenever it is present. The Handler property attaches a
 * handler through Advise and detaches the previous one through UnAdvise whenever it changes.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlSlider : RibbonControl, IRibbonControlSlider
    {
        #region Private Members

        /// <summary>
        /// By default the text box is collapsed, 27 units wide and read-only, and snapping to ticks
        /// is on. Minimum, Maximum and Value start at 0.
        /// </summary>
        private System.Windows.Visibility mTextBoxVisibility = System.Windows.Visibility.Collapsed;
        private double mTextBoxWidth = 27;
        private double mMinimum;
        private double mMaximum;
        private double mValue;
        private bool mIsTextBoxEditable = false;
        private TickPlacement mTickPlacement;
        private double[] mTicks;
        private bool mIsSnapToTickEnabled = true;
        private IRibbonControlSliderHandler mHandler;

        #endregion Private Members

        #region Constructors

        public RibbonControlSlider(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
            ResizeStyle = RibbonItemResizeStyles.ResizeWidth;
        }

        #endregion Constructors

        #region IRibbonControlSlider

        #region Properties

        /// <summary>
        /// Minimum and Maximum are not compared with each other or with Value anywhere in this
        /// class.
        /// </summary>
        public double Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public double Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public double Value
        {
            get
            {
                ISupportForRibbonControlSlider support = Support as ISupportForRibbonControlSlider;
                // Support is used only when underlying controls exist and the support has the
                // slider interface. Otherwise the cached value is returned.
                if (this.UnderlyingControls.Count > 0 && support != null)
                {
                    return support.GetValue(this);
                }
                else
                {
                    return mValue;
                }
            }
            set
            {
                ISupportForRibbonControlSlider support = Support as ISupportForRibbonControlSlider;
                if (this.UnderlyingControls.Count > 0 && support != null)
                {
                    support.SetValue(this, value);
                }
                // The cache is written even when support took the value. A value set before any
                // underlying control exists is therefore kept and read back from the cache until
                // one appears.
                mValue = value;
            }
        }

        public System.Windows.Visibility TextBoxVisibility
        {
            get { return mTextBoxVisibility; }
            set { mTextBoxVisibility = value; }
        }

        public double TextBoxWidth
        {
            get { return mTextBoxWidth; }
            set { mTextBoxWidth = value; }
        }

        public bool TextBoxEditable
        {
            get { return mIsTextBoxEditable; }
            set { mIsTextBoxEditable = value; }
        }

        public TickPlacement TickPlacement
        {
            get { return mTickPlacement; }
            set { mTickPlacement = value; }
        }

        public double[] Ticks
        {
            get { return mTicks; }
            set { mTicks = value; }
        }

        public bool IsSnapToTickEnabled
        {
            get { return mIsSnapToTickEnabled; }
            set { mIsSnapToTickEnabled = value; }
        }


        public IRibbonControlSliderHandler Handler
        {
            get { return mHandler; }
            set
            {
                // The old handler is detached before the new one is attached. Assigning the same
                // handler again runs UnAdvise and then Advise on it, and assigning null only
                // detaches.
                if (mHandler != null)
                    mHandler.UnAdvise(this);

                mHandler = value;
                if (mHandler != null)
                    mHandler.Advise(this);
            }
        }

        #endregion Properties

        #region Implements

        /// <summary>
        /// Does nothing if Support does not implement ISupportForRibbonControlSlider.
        /// </summary>
        public override void UpdateTooTip()
        {
            // The tooltip refresh is forwarded without the underlying-controls check that Value
            // uses.
            ISupportForRibbonControlSlider support = Support as ISupportForRibbonControlSlider;
            if (support != null)
                support.UpdateToolTips(this);
        }

        #endregion Implements

        #endregion IRibbonControlSlider
    }
}
