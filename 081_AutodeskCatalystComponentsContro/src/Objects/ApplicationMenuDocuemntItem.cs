/*
 * Holds the data shown for one document in the application menu: path, pin state, times, users,
 * version, preview and identifiers. Most members are plain stored values with no checks.
 * DateTime.MaxValue for the time fields marks a value that was never set, and Guid.Empty does the
 * same for the document GUID. The Handler setter keeps the handler's advise registration in step
 * with the field.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using System.Windows.Interop;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ApplicationMenuDocuemntItem : RibbonControl, IApplicationMenuDocuemntItem
    {
        string mCurrentlyOpenBy;
        ulong mFileSize;
        string mFullName;
        bool mIsPinned;
        /// <summary>
        /// MaxValue stands for not set; OnBuildMRUList replaces it with the converted access time.
        /// </summary>
        DateTime mLastAccessTime = DateTime.MaxValue;
        string mLastSavedBy;
        /// <summary>
        /// Also left at MaxValue until a caller assigns the file's last write time.
        /// </summary>
        DateTime mLastWriteTime = DateTime.MaxValue;
        Bitmap mPreviewImage;
        string mVersion;
        IRibbonControlButtonHandler mHandler;
        /// <summary>
        /// Guid.Empty means no document GUID has been assigned.
        /// </summary>
        Guid mDocumentGuid = Guid.Empty;
        string mTranslatorUniqueIdentifier;
        bool mIsRunAutomation = false;

        public ApplicationMenuDocuemntItem(string uniqueIdentifier) : base(uniqueIdentifier)
        {
            
        }

        #region public properties

        public string CurrentlyOpenBy
        {
            get { return mCurrentlyOpenBy; }
            set { mCurrentlyOpenBy = value; }
        }

        public ulong FileSize
        {
            get { return mFileSize; }
            set { mFileSize = value; }
        }

        public string FullName
        {
            get { return mFullName; }
            set { mFullName = value; }
        }

        public bool IsPinned
        {
            get { return mIsPinned; }
            set { mIsPinned = value; }
        }

        public DateTime LastAccessTime
        {
            get { return mLastAccessTime; }
            set { mLastAccessTime = value; }
        }

        public string LastSavedBy
        {
            get { return mLastSavedBy; }
            set { mLastSavedBy = value; }
        }

        public DateTime LastWriteTime
        {
            get { return mLastWriteTime; }
            set { mLastWriteTime = value; }
        }

        public Bitmap PreviewImage
        {
            get { return mPreviewImage; }
            set { mPreviewImage = value; }
        }

        public string Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// Swapping handlers follows a fixed order. The old handler is unadvised before the field
        /// changes, and the new one is advised after. Assigning null only detaches the current
        /// handler. Assigning the same handler again unadvises and then re-advises it.
        /// </summary>
        public IRibbonControlButtonHandler Handler
        {
            get
            {
                return mHandler;
            }

            set
            {
                if (mHandler != null)
                {
                    // Without this, the previous handler would stay advised on this item after
                    // being replaced.
                    mHandler.UnAdvise(this);
                }

                mHandler = value;

                if (mHandler != null)
                {
                    mHandler.Advise(this);
                }
            }
        }

        public Guid DocumentGuid
        {
            get { return mDocumentGuid; }
            set { mDocumentGuid = value; }
        }

        public String TranslatorUniqueIdentifier
        {
            get { return mTranslatorUniqueIdentifier; }
            set { mTranslatorUniqueIdentifier = value; }
        }

        public bool IsRunAutomation
        {
            // Defaults to false.
            get { return mIsRunAutomation; }
            set { mIsRunAutomation = value; }
        }

        #endregion

    }
}
