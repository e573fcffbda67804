/*
 * Abstract base for ribbon buttons that show a list of child controls; the split and menu buttons
 * derive from it, and the checklist button derives through the split button. It stores the list,
 * style and flags. Only CurrentIndex talks to the support layer, pushing the new index before
 * storing it locally. Subclasses choose their look by setting ButtonStyle in their constructors.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;


namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public abstract class RibbonControlListButton : RibbonControlButton, IRibbonControlListButton
    {
        #region Variables

        /// <summary>
        /// Created empty in the constructor but replaceable through the setter. A caller still
        /// holding the old collection is then working with one the button no longer uses.
        /// </summary>
        private RibbonControls mItems;
        private RibbonListButtonStyle mButtonStyle;
        private bool mIsSplit;
        private bool mIsGrouping;
        private int mCurrentIndex;
        /// <summary>
        /// Synchronization with the current item starts on; the other flags start false and the
        /// index starts at 0.
        /// </summary>
        private bool mIsSynchronizedWithCurrentItem = true;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for Creating the RibbonControlListButton Class Implementation.
        /// </summary>
        /// <param name="id">String containing the Unique Identifier for the ribbon object.</param>
        public RibbonControlListButton(string id)
            : base(id)
        {
            mItems = new RibbonControls();
        }
        #endregion

        #region Implementation of the IRibbonControlListButton

        public RibbonControls Items
        {
            get
            {
                return mItems;
            }
            set
            {
                mItems = value;
            }
        }
        public int CurrentIndex
        {
            get
            {
                // Returns the last value set here, not a value read back from support.
                return mCurrentIndex;
            }
            set
            {
                // Support is told of the new index before the field is updated, so if the support
                // call throws, the old index stays in place.
                ISupportForRibbonControlListButton supportForRibbonControlListButton = base.Support as ISupportForRibbonControlListButton;
                
                if (supportForRibbonControlListButton != null)
                {
                    supportForRibbonControlListButton.SetCurrentValue(this, value);
                }

                // There is no range check: any int, including a negative one or one past the item
                // count, is stored and sent.
                mCurrentIndex = value;
            }
        }
        public RibbonListButtonStyle ButtonStyle
        {
            get
            {
                return mButtonStyle;
            }
            set
            {
                mButtonStyle = value;
            }
        }
        public bool IsSynchronizedWithCurrentItem
        {
            get
            {
                return mIsSynchronizedWithCurrentItem;
            }
            set
            {
                mIsSynchronizedWithCurrentItem = value;
            }
        }

        public bool IsSplit
        {
            get
            {
                return mIsSplit;
            }
            set
            {
                mIsSplit = value;
            }
        }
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
    }
}
