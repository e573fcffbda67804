/*
 * Tooltip model that adds a progressive flag, on by default, and a private list of untyped items
 * created empty in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlPreviewToolTip : RibbonControlToolTipBase
    {
        public RibbonControlPreviewToolTip(string uniqueIdentifier) :
            base(uniqueIdentifier)
        {
            mItems = new List<object>();
        }

        #region Properties

        public bool IsProgressive
        {
            get
            {
                return mIsProgressive;
            }
            set
            {
                mIsProgressive = value;
            }
        }

        /// <summary>
        /// Private, so callers outside this class can neither read nor replace the list.
        /// </summary>
        private List<object> Items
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
        #endregion

        #region Variables

        private List<Object> mItems;

        /// <summary>
        /// Starts true, unlike most boolean settings in these models.
        /// </summary>
        private bool mIsProgressive = true;
        #endregion 
    }
}
