/*
 * A plain data holder for a ribbon tooltip, keyed by an identifier, with a title, content, custom
 * content, an image and help settings. Every property is a get and set over its field, with no
 * checks or side effects.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlToolTipBase : IRibbonControlToolTip
    {
        #region Private Methods

        private string mTitle;
        /// <summary>
        /// Typed as object, so any content can be stored; nothing here checks its type.
        /// </summary>
        private object mContent;
        private object mCustomContent;
        private Bitmap mImage;
        /// <summary>
        /// Starts false, and HelpSource and HelpTopic start null, until a caller sets them.
        /// </summary>
        private bool mIsHelpEnabled;
        private Uri mHelpSource;
        private string mHelpTopic;
        /// <summary>
        /// The constructor always overwrites this initial value. Unlike in Control, the identifier
        /// can be changed later through its public setter.
        /// </summary>
        private string mUniqueIdentifier = "";

        #endregion

        #region Constructors

        public RibbonControlToolTipBase(string uniqueIdentifier)
        {
            mUniqueIdentifier = uniqueIdentifier;
        }

        #endregion

        #region Propeties

        public string UniqueIdentifier
        {
            get { return mUniqueIdentifier; }
            set { mUniqueIdentifier = value; }
        }

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public object Content
        {
            get { return mContent; }
            set { mContent = value; }
        }

        public object CustomContent
        {
            get { return mCustomContent; }
            set { mCustomContent = value; }
        }

        public Bitmap Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public bool IsHelpEnabled
        {
            get { return mIsHelpEnabled; }
            set { mIsHelpEnabled = value; }
        }

        public Uri HelpSource
        {
            get { return mHelpSource; }
            set { mHelpSource = value; }
        }

        public string HelpTopic
        {
            get { return mHelpTopic; }
            set { mHelpTopic = value; }
        }

        #endregion
    }
}
