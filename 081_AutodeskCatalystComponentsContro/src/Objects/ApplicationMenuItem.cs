/*
 * Menu-item model for the application menu that adds a split flag and a shortcut string to the
 * base menu item. Tooltip refresh is sent to the UI support layer only when that layer handles
 * application menu items.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ApplicationMenuItem : RibbonControlMenuItem,
        IApplicationMenuItem
    {
        /// <summary>
        /// Stored as given; nothing here parses or validates the shortcut text.
        /// </summary>
        private string mShortcut;
        private bool mIsSplit;

        public ApplicationMenuItem(string uniqueIdentifier) : base(uniqueIdentifier)
        {

        }

        #region IApplicationMenuItem Implementation
        /// <summary>
        /// IsSplit and Shortcut are plain stored values. Unlike the tooltip update, setting them
        /// makes no call into Support, so this class does not tell any displayed control about the
        /// change.
        /// </summary>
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

        public string Shortcut
        {
            get
            {
                return mShortcut;
            }
            set
            {
                mShortcut = value;
            }
        }
        #endregion

        #region Interface IRibbonControl Implementation

        /// <summary>
        /// Casts Support with "as" and calls it. If Support is not an
        /// ISupportForApplicationMenuItem, nothing is updated.
        /// </summary>
        public override void UpdateTooTip()
        {
            ISupportForApplicationMenuItem SupportForApplicationMenuItem = Support as ISupportForApplicationMenuItem;

            if (SupportForApplicationMenuItem != null)
                SupportForApplicationMenuItem.UpdateToolTips(this);
        }

        #endregion
    }
}
