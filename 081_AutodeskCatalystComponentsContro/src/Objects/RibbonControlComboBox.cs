/*
 * Combo-box model for the ribbon that holds layout settings, an item collection and a handler,
 * while the current selection lives in the support layer. Most properties are plain stored values.
 * SelectedItem always reads and writes through the support object, so without one it returns null
 * and ignores sets. Assigning Handler unadvises the old handler before advising the new one, so at
 * most one handler is attached, and tooltip refresh goes to support only when it handles combo
 * boxes.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlComboBox : Autodesk.Catalyst.Components.Controls.Objects.RibbonControl, IRibbonControlComboBox
    {
        #region Variables

        /// <summary>
        /// Created once in the constructor and exposed through a getter only, so callers can change
        /// the contents but never replace the collection.
        /// </summary>
        private RibbonControlComboBoxItems mItems;
        private int mWidth;
        /// <summary>
        /// Nullable so that an unset minimum width can be told apart from zero.
        /// </summary>
        private int? mMinWidth;
        private int mResizableBoxWidth;
        /// <summary>
        /// NaN, not zero, is the unset value. Test it with double.IsNaN, because NaN == NaN is
        /// false.
        /// </summary>
        private double mDropDownWidth = Double.NaN;
        private bool mAutoHeight;
        private bool mEditable;
        private IRibbonControlComboBoxHandler mHandler;
        private bool mIsGrouping;
        /// <summary>
        /// Text search starts on; every other flag starts false.
        /// </summary>
        private bool mIsTextSearchEnabled = true;
        #endregion
        #region Constructors

        /// <summary>
        /// Internal constructor for the RibbonControlComboBox Implementation.
        /// </summary>
        /// <param name="uniqueIdentifier">String containing the Unique Identifier for the ribbon object.</param>
        internal RibbonControlComboBox(string uniqueIdentifier) :
            base(uniqueIdentifier)
        {
            mItems = new RibbonControlComboBoxItems();
        }
        #endregion

        #region IRibbonControlComboBox Implementation

        public RibbonControlComboBoxItems Items
        {
            get
            {
                return mItems;
            }
        }

        public int Width
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
            }
        }

        public int? MinWidth
        {
            get
            {
                return mMinWidth;
            }
            set
            {
                mMinWidth = value;
            }
        }

        public int ResizableBoxWidth
        {
            get
            {
                return mResizableBoxWidth;
            }
            set
            {
                mResizableBoxWidth = value;
            }
        }

        public double DropDownWidth
        {
            get
            {
                return mDropDownWidth;
            }
            set
            {
                mDropDownWidth = value;
            }
        }
        public bool AutoHeight
        {
            get
            {
                return mAutoHeight;
            }
            set
            {
                mAutoHeight = value;
            }
        }

        public IRibbonControlComboBoxHandler Handler
        {
            get
            {
                return mHandler;
            }
            set
            {
                // The old handler is told first, before the new one is advised. Assigning the same
                // handler again unadvises and then re-advises it, and assigning null just detaches
                // the current one.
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

        public bool IsEditable
        {
            get
            {
                return mEditable;
            }
            set
            {
                mEditable = value;
            }
        }

        public bool IsTextSearchEnabled
        {
            get
            {
                return mIsTextSearchEnabled;
            }
            set
            {
                mIsTextSearchEnabled = value;
            }
        }

        public RibbonControlComboBoxItem SelectedItem
        {
            get
            {
                // No local copy of the selection is kept, so the value is only what support
                // reports.
                ISupportForRibbonControlComboBox SupportForRibbonControlComboBox = this.Support as ISupportForRibbonControlComboBox;
                if (SupportForRibbonControlComboBox == null)
                {
                    return null;
                }

                // Because of the as-cast, a support result of another type yields null, the same
                // as no selection.
                RibbonControlComboBoxItem SelectedItem = SupportForRibbonControlComboBox.GetSelectedItem(this) as RibbonControlComboBoxItem;

                return SelectedItem;
            }
            set
            {
                ISupportForRibbonControlComboBox SupportForRibbonControlComboBox = this.Support as ISupportForRibbonControlComboBox;
                if (SupportForRibbonControlComboBox == null)
                {
                    return;
                }

                // Null is passed through unchanged; what it means is up to the support layer.
                SupportForRibbonControlComboBox.SetSelectedItem(this, value);
            }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public bool IsGrouping
        {
            get
            {
                return mIsGrouping;
            }
            set
            {
                mIsGrouping = value;
            }
        }
        #endregion
        #region Interface IRibbonControl Implementation

        /// <summary>
        /// Does nothing if Support is not an ISupportForRibbonControlComboBox.
        /// </summary>
        public override void UpdateTooTip()
        {
            ISupportForRibbonControlComboBox SupportForRibbonControlComboBox = this.Support as ISupportForRibbonControlComboBox;

            if (SupportForRibbonControlComboBox != null)
                SupportForRibbonControlComboBox.UpdateToolTips(this);
        }

        #endregion
    }
}
