/*
 * Records an edit to a drawing border's zone counts, zone label types and margins as one undoable
 * step. ModifyDrawingBorderRequest snapshots the border into a DrawingBorderData when it is
 * constructed and again in Execute. Only when the two snapshots differ does it create a
 * ModifyDrawingBorderTransaction carrying both. Undo and Redo write the matching snapshot back
 * through DrawingBorderData.UpdateBorder, and DiscardPreviewChange uses the first snapshot the
 * same way to restore the border without a transaction.
 */
using System.Xml.Schema;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

namespace Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests
{
    public class ModifyDrawingBorderRequest : Autodesk.Catalyst.Freeway.Components.ComponentRequests.BaseComponentRequest
    {
        private FreewayDrawingBorder mBorder;
        private ModifyDrawingBorderTransaction mTransaction;
        /// <summary>
        /// Taken in the constructor, so the border must still hold its unedited values when the
        /// request is created; edits made afterwards are what Execute detects.
        /// </summary>
        private DrawingBorderData mModifiedBeforeData;
        private DrawingBorderData mModifiedAfterData;

        public ModifyDrawingBorderRequest(FreewayDocument fwDoc, FreewayDrawingBorder border) : base(fwDoc)
        {
            mBorder     = border;
            BackupBorderData();
        }

        public override void Execute(ref FreewayStatus status)
        {
            UpdateBorderData();
            if (!mModifiedAfterData.IsEqualTo(mModifiedBeforeData))
            {
                // The transaction's own constructor snapshots the border as it is now, after
                // editing. The two setters replace that snapshot with the request's, so that Undo
                // restores the pre-edit values.
                mTransaction = new ModifyDrawingBorderTransaction(FreewayDocument, mBorder);
                mTransaction.SetModifiedBeforeData(mModifiedBeforeData);
                mTransaction.SetModifiedAfterData(mModifiedAfterData);
            }
        }

        private void BackupBorderData()
        {
            mModifiedBeforeData = new DrawingBorderData(mBorder);
        }
      
        /// <summary>
        /// Execute and IsReallyChanged both read mModifiedAfterData, which only this method sets,
        /// so it must run before IsReallyChanged is called.
        /// </summary>
        public void UpdateBorderData()
        {
            mModifiedAfterData = new DrawingBorderData(mBorder);
        }

        /// <summary>
        /// Aborts only when Execute created a transaction; a request with no effective change has
        /// nothing to abort.
        /// </summary>
        public void ClearTransaction()
        {
            if (mTransaction != null)
            { 
                mTransaction.Abort();
            }
        }

        public bool IsReallyChanged()
        {
            return !mModifiedAfterData.IsEqualTo(mModifiedBeforeData);
        }

        /// <summary>
        /// Writes the constructor's snapshot back onto the live border, reverting any edits made
        /// since the request was created.
        /// </summary>
        public void DiscardPreviewChange()
        {
            mModifiedBeforeData.UpdateBorder(mBorder);
        }
    }


    public class DrawingBorderData
    {
        private DrawingBorderLabelType mVLabelType;
        /// <summary>
        /// The only constructor overwrites every field from the border, so these initial values
        /// never reach a caller.
        /// </summary>
        private int  mHZoneCount = 8;
        private int  mVZoneCount = 6;
        private DrawingBorderLabelType mHLabelType = DrawingBorderLabelType.LETTER;

        private float    mLeftMargin = 0.5f;
        private float    mRightMargin = 0.5f;
        private float    mTopMargin = 0.5f;
        private float    mBottomMargin = 0.5f;

        public DrawingBorderData(FreewayDrawingBorder border)
        {
            mHZoneCount     = border.NumberOfHZone;
            mVZoneCount     = border.NumberOfVZone;
            mHLabelType     = border.LabelTypeOfH;
            mVLabelType     = border.LabelTypeOfV;
            mLeftMargin     = border.MarginLeft;
            mRightMargin    = border.MarginRight;
            mTopMargin      = border.MarginTop;
            mBottomMargin   = border.MarginBottom;
        }

        public int HZoneCount
        {
            get { return mHZoneCount; }
            set { mHZoneCount = value; }
        }

        public int VZoneCount
        {
            get { return mVZoneCount; }
            set { mVZoneCount = value; }
        }

        public DrawingBorderLabelType HLabelType
        {
            get { return mHLabelType; }
            set { mHLabelType = value; }
        }

        public DrawingBorderLabelType VLabelType
        {
            get { return mVLabelType; }
            set { mVLabelType = value; }
        }

        public float LeftMargin
        {
            get { return mLeftMargin; }
            set { mLeftMargin = value; }
        }

        public float RightMargin
        {
            get { return mRightMargin; }
            set { mRightMargin = value; }
        }

        public float TopMargin
        {
            get { return mTopMargin; }
            set { mTopMargin = value; }
        }

        public float BottomMargin
        {
            get { return mBottomMargin; }
            set { mBottomMargin = value; }
        }

        /// <summary>
        /// Margins are compared with exact float equality, so any difference at all in a margin
        /// counts as a change.
        /// </summary>
        public bool IsEqualTo(DrawingBorderData other) {
            return  mHZoneCount   == other.HZoneCount &&
                    mVZoneCount   == other.VZoneCount && 
                    mHLabelType   == other.HLabelType &&
                    mVLabelType   == other.VLabelType &&
                    mLeftMargin   == other.LeftMargin &&
                    mRightMargin  == other.RightMargin &&
                    mTopMargin    == other.TopMargin &&
                    mBottomMargin == other.BottomMargin;
        }

        /// <summary>
        /// Sets only the properties whose values differ from the snapshot, then calls Refresh
        /// whether or not anything changed.
        /// </summary>
        public void UpdateBorder(FreewayDrawingBorder border)
        {
            if (border.NumberOfHZone != mHZoneCount)
            {
                border.NumberOfHZone = mHZoneCount;
            }
            if (border.NumberOfVZone != mVZoneCount)
            {
                border.NumberOfVZone = mVZoneCount;
            }
            if (border.LabelTypeOfH != mHLabelType)
            {
                border.LabelTypeOfH = mHLabelType;
            }
            if (border.LabelTypeOfV != mVLabelType)
            {
                border.LabelTypeOfV = mVLabelType;
            }
            if (border.MarginLeft != mLeftMargin)
            {
                border.MarginLeft = mLeftMargin;
            }
            if (border.MarginRight != mRightMargin)
            {
                border.MarginRight = mRightMargin;
            }
            if (border.MarginTop != mTopMargin)
            {
                border.MarginTop = mTopMargin;
            }
            if (border.MarginBottom != mBottomMargin)
            {
                border.MarginBottom = mBottomMargin;
            }
            border.Refresh();
        }
    }


    public class ModifyDrawingBorderTransaction : FreewayTransaction
    {
        private FreewayDrawingBorder    mBorder;
        private DrawingBorderData               mModifiedBeforeData;
        private DrawingBorderData               mModifiedAfterData;

        public ModifyDrawingBorderTransaction(FreewayDocument doc, FreewayDrawingBorder border)
            : base(doc, false)
        {
            mBorder = border;
            mModifiedBeforeData = new DrawingBorderData(border);
        }

        public override void Undo()
        {
            SetBorderData(mModifiedBeforeData);
            mBorder.Refresh();
        }

        public override void Redo()
        {
            SetBorderData(mModifiedAfterData);
            mBorder.Refresh();
        }

        public override uint Size
        {
            get { return 100; }
        }

        /// <summary>
        /// Replaces the snapshot taken in the constructor; ModifyDrawingBorderRequest.Execute
        /// passes its pre-edit snapshot here.
        /// </summary>
        public void SetModifiedBeforeData(DrawingBorderData data) {
            mModifiedBeforeData = data;
        }

        /// <summary>
        /// Must be called before Redo runs, because the constructor leaves the after snapshot
        /// unset.
        /// </summary>
        public void SetModifiedAfterData(DrawingBorderData data)
        {
            mModifiedAfterData = data;
        }

        private void SetBorderData(DrawingBorderData data)
        {
            data.UpdateBorder(mBorder);
        }
   
        public bool IsReallyChanged()
        {
            return !mModifiedBeforeData.IsEqualTo(mModifiedAfterData);
        }
    }
}
