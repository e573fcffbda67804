/*
 * Supports editing a drawing layout's name, page size and orientation with a preview and undo. The
 * request snapshots the layout when it is constructed, and UpdatePagePropsData snapshots it again
 * after edits. Execute then builds a transaction only if that after-snapshot exists and differs
 * from the before-snapshot. DiscardPreviewChange writes the before-snapshot back to cancel a
 * preview, and ClearTransaction aborts any transaction that was built. DrawingPagePropsData holds
 * the three values, compares them and writes back only those that differ. The transaction's Undo
 * and Redo apply the before or after snapshot and refresh the border and sheet fit.
 */
namespace Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests
{
    using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// The request to modify the page properties of the drawing layout,
    /// including name, page size, and orientation.
    /// </summary>
    public class ModifyDrawingPagePropsRequest : BaseComponentRequest
    {
        private FreewayDrawingLayout mLayout;

        private DrawingPagePropsData mModifiedBeforeData;

        private DrawingPagePropsData mModifiedAfterData;

        private ModifyDrawingPagePropsTransaction mTransaction;

        /// <summary>
        /// Creates a request to modify the drawing page properites.
        /// </summary>
        /// <param name="fwDoc">The Freeway document</param>
        /// <param name="layout">The layout object</param>
        public ModifyDrawingPagePropsRequest(FreewayDocument fwDoc,
            FreewayDrawingLayout layout)
            : base(fwDoc)
        {
            mLayout = layout;
            // The before-snapshot reflects the layout when the request is created, not when
            // Execute runs.
            BackupPagePropsData();
        }

        public override void Execute(ref FreewayStatus status)
        {
            // Without a prior UpdatePagePropsData call the after-snapshot is null and nothing is
            // recorded. An unchanged layout also records nothing, so mTransaction stays null.
            if (mModifiedAfterData != null && IsReallyChanged())
            {
                // construct transaction
                mTransaction = new ModifyDrawingPagePropsTransaction(FreewayDocument, mLayout);
                mTransaction.SetModifiedBeforeData(mModifiedBeforeData);
                mTransaction.SetModifiedAfterData(mModifiedAfterData);
            }
        }

        private void BackupPagePropsData()
        {
            mModifiedBeforeData = new DrawingPagePropsData(mLayout);
        }

        /// <summary>
        /// Call this after the edits and before Execute. Calling it again replaces the earlier
        /// after-snapshot.
        /// </summary>
        public void UpdatePagePropsData()
        {
            mModifiedAfterData = new DrawingPagePropsData(mLayout);
        }

        /// <summary>
        /// Does nothing when Execute built no transaction.
        /// </summary>
        public void ClearTransaction()
        {
            if (mTransaction != null)
            {
                mTransaction.Abort();
            }
        }

        /// <summary>
        /// Requires UpdatePagePropsData to have run first, because IsEqualTo reads the other
        /// snapshot's properties and a null argument throws.
        /// </summary>
        public bool IsReallyChanged()
        {
            return !mModifiedBeforeData.IsEqualTo(mModifiedAfterData);
        }

        /// <summary>
        /// Restores the layout from the before-snapshot and redraws the default window, undoing a
        /// preview without going through any transaction.
        /// </summary>
        public void DiscardPreviewChange()
        {
            mModifiedBeforeData.UpdatePageProps(mLayout);
            mLayout.Border.Refresh();
            FreewayDocument.ActiveSheet.Fit();
            FreewayDocument.DefaultWindow.Draw();
        }
    }

    /// <summary>
    /// A copy of three page values taken from a layout at construction. Later changes to the layout
    /// do not affect it.
    /// </summary>
    public class DrawingPagePropsData
    {
        private string mDisplayName = string.Empty;
        private string mPageTypeName = string.Empty;
        private bool mIsLandscape = true;

        public DrawingPagePropsData(FreewayDrawingLayout layout)
        {
            mDisplayName = layout.DisplayName;
            mPageTypeName = layout.PageSize.Name;
            mIsLandscape = layout.IsPageLandscape;
        }

        public string DisplayName
        {
            get
            {
                return mDisplayName;
            }
            set
            {
                mDisplayName = value;
            }
        }

        public string PageTypeName
        {
            get
            {
                return mPageTypeName;
            }
            set
            {
                mPageTypeName = value;
            }
        }

        public bool IsLandscape
        {
            get
            {
                return mIsLandscape;
            }
            set
            {
                mIsLandscape = value;
            }
        }

        /// <summary>
        /// The strings are compared ordinally and case-sensitively, so "A4" and "a4" count as
        /// different.
        /// </summary>
        public bool IsEqualTo(DrawingPagePropsData other)
        {
            return (mDisplayName.Equals(other.DisplayName) &&
                mPageTypeName.Equals(other.PageTypeName) &&
                mIsLandscape == other.mIsLandscape);
        }

        /// <summary>
        /// Each property is assigned only when it differs from the layout's current value. The page
        /// size is rebuilt from its stored name through FreewayPageSizeType.FromName.
        /// </summary>
        public void UpdatePageProps(FreewayDrawingLayout layout)
        {
            if (!layout.DisplayName.Equals(mDisplayName))
            {
                layout.DisplayName = mDisplayName;
            }

            if (!layout.PageSize.Name.Equals(mPageTypeName))
            {
                FreewayPageSize pageSize = FreewayPageSizeType.FromName(mPageTypeName);
                layout.PageSize = pageSize;
            }

            if (layout.IsPageLandscape != mIsLandscape)
            {
                layout.IsPageLandscape = mIsLandscape;
            }
        }
    }

    /// <summary>
    /// A transaction to modify the properties of a drawing layout,
    /// including name, page size, and orientation.
    /// </summary>
    public class ModifyDrawingPagePropsTransaction : FreewayTransaction
    {
        private FreewayDrawingLayout mLayout;

        private DrawingPagePropsData mModifiedBeforeData;

        private DrawingPagePropsData mModifiedAfterData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyDrawingPagePropsTransaction"/> class
        /// when the page properties of the drawing layout(s) are modified.
        /// </summary>
        /// <param name="doc">The freeway document</param>
        /// <param name="layout">The drawing layout being changed</param>
        public ModifyDrawingPagePropsTransaction(FreewayDocument doc, FreewayDrawingLayout layout)
            : base(doc, false)
        {
            mLayout = layout;
        }

        /// <summary>
        /// The border refresh and sheet fit follow each write so the view matches the restored size
        /// and orientation. Unlike DiscardPreviewChange, no window draw is issued here.
        /// </summary>
        public override void Undo()
        {
            SetPagePropsData(mModifiedBeforeData);
            mLayout.Border.Refresh();
            this.Document.ActiveSheet.Fit();
        }

        public override void Redo()
        {
            SetPagePropsData(mModifiedAfterData);
            mLayout.Border.Refresh();
            this.Document.ActiveSheet.Fit();
        }

        public override uint Size
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Both snapshots must be set before Undo or Redo runs. The request sets both right after
        /// constructing the transaction.
        /// </summary>
        public void SetModifiedBeforeData(DrawingPagePropsData data)
        {
            mModifiedBeforeData = data;
        }

        public void SetModifiedAfterData(DrawingPagePropsData data)
        {
            mModifiedAfterData = data;
        }

        private void SetPagePropsData(DrawingPagePropsData data)
        {
            data.UpdatePageProps(mLayout);
        }

        /// <summary>
        /// Like the request's check, this needs both snapshots set. A null after-snapshot throws.
        /// </summary>
        public bool IsReallyChanged()
        {
            return !mModifiedBeforeData.IsEqualTo(mModifiedAfterData);
        }
    }
}
