/*
 * Ribbon menu-item model holding a checkable state, child controls, legacy icons and a handler.
 * Every value is stored locally with no calls into the support layer. Only the Handler setter has
 * side effects: it unadvises the old handler and advises the new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlMenuItem : global::Autodesk.Catalyst.Components.Controls.Objects.RibbonControl, 
        IRibbonControlMenuItem
    {
        #region Variables

        /// <summary>
        /// Starts as an empty list, but the setter can replace it wholesale, including with null.
        /// </summary>
        private List<RibbonControl> mItems;
        private Bitmap mSmallIcon;
        private Bitmap mLargeIcon;
        private bool mIsCheckable;
        /// <summary>
        /// IsChecked is kept independently of IsCheckable, so setting it true on a non-checkable
        /// item is stored as is.
        /// </summary>
        private bool mIsChecked;
        private IRibbonControlMenuItemHandler mHandler;
        #endregion
        #region Constructors

        internal RibbonControlMenuItem(string uniqueIdentifier) :
            base(uniqueIdentifier)
        {
            mItems = new List<RibbonControl>();
        }

        #endregion

        #region Methods

        #endregion

        #region IRibbonControlMenuItem Implementation
        public bool IsCheckable
        {
            get
            {
                return mIsCheckable;
            }
            set
            {
                mIsCheckable = value;
            }

        }

        public bool IsChecked
        {
            get
            {
                return mIsChecked;
            }
            set
            {
                mIsChecked = value;
            }

        }

        public List<RibbonControl> Items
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

        /// <summary>
        /// Both icon properties are marked obsolete, so callers get a compiler warning. They still
        /// store and return their bitmap, and this class never disposes them.
        /// </summary>
        [Obsolete("Use the Icon Property instead")]
        public Bitmap SmallIcon
        {
            get
            {
                return mSmallIcon;
            }
            set
            {
                mSmallIcon = value;
            }
        }

        [Obsolete("Use the Icon Property instead")]
        public Bitmap LargeIcon
        {
            get
            {
                return mLargeIcon;
            }
            set
            {
                mLargeIcon = value;
            }
        }

        public IRibbonControlMenuItemHandler Handler
        {
            get
            {
                return mHandler;
            }
            set
            {
                // The outgoing handler is unadvised before the new one is attached. Assigning the
                // same handler again unadvises and then re-advises it, and null simply detaches.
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
        #endregion
    }
}
