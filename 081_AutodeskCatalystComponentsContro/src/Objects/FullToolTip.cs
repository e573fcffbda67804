/*
 * Extends the base tooltip with plain data properties for a rich tooltip, from title and content
 * to help source, expanded media, shortcut and status text. Within this class, only SetToolTip
 * reads any of them. It picks a string from Content or Title and hands it to the support layer
 * taken from the base class.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

using System;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Class contains detailed information about ToolTip.
    /// </summary>
    public class FullToolTip : ToolTip
    {
        #region Constructors
        public FullToolTip()
        {
        }
        #endregion          

        /// <summary>
        /// Replaces the base behaviour entirely. With no support layer nothing happens, and the
        /// base version that passes null content is never called.
        /// </summary>
        public override void SetToolTip(object target)
        {
            var support = Support;

            if (support != null)
            {
                // A non-null Content takes priority even when it yields nothing. If Content is the
                // int 5 or an empty string, no tooltip is set and Title is not used as a fallback.
                if (null != Content)
                {
                    // The as cast turns any non-string content into null, so only string content
                    // can reach the support layer.
                    string content = Content as String;
                    if (!string.IsNullOrEmpty(content))
                    {
                        support.SetToolTip(target, content);
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(Title))
                {
                    // This is reached only when Content is null. For example, a Title of "Open"
                    // would become the tooltip text.
                    support.SetToolTip(target, Title);
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// These properties only store values and never notify the support layer. A changed Title
        /// or Content takes effect at the next SetToolTip call.
        /// </summary>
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

        public string ImageUri
        {
            get { return mImageUri; }
            set { mImageUri = value; }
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

        public object ExpandedContent
        {
            get { return mExpandedContent; }
            set { mExpandedContent = value; }
        }

        public string ExpandedImageUri
        {
            get { return mExpandedImageUri; }
            set { mExpandedImageUri = value; }
        }

        public string ExpandedVideo
        {
            get { return mExpandedVideo; }
            set { mExpandedVideo = value; }
        }

        public bool IsProgressive
        {
            get { return mIsProgressive; }
            set { mIsProgressive = value; }
        }

        public string Shortcut
        {
            get { return mShortcut; }
            set { mShortcut = value; }
        }

        public string Command
        {
            get { return mCommand; }
            set { mCommand = value; }
        }

        public string Mouse
        {
            get { return mMouse; }
            set { mMouse = value; }
        }

        public string StatusText
        {
            get { return mStatusText; }
            set { mStatusText = value; }
        }

        #endregion

        #region Private Members

        private string mTitle;

        private object mContent;

        private object mCustomContent;

        private string mImageUri;

        private string mExpandedVideo;

        private bool mIsHelpEnabled;

        private Uri mHelpSource;

        private string mHelpTopic;

        private object mExpandedContent;

        private string mExpandedImageUri;

        /// <summary>
        /// Progressive display is on by default. Every other field starts at its type's default.
        /// </summary>
        private bool mIsProgressive = true;

        private string mShortcut;

        private string mCommand;

        private string mMouse;

        private string mStatusText;
        #endregion
    }
}
