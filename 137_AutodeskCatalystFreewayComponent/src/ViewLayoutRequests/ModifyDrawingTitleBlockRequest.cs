/*
 * Records a title block edit on a drawing layout as an undoable change. The constructor snapshots
 * the layout before any edit. The caller then changes the layout directly as a preview. Execute
 * snapshots it again and creates a transaction only when the two snapshots differ.
 * DiscardPreviewChange puts the before snapshot back on the layout, and ClearTransaction aborts a
 * transaction made by Execute.
 */
namespace Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests
{
    using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using Objects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

    public class ModifyDrawingTitleBlockRequest : BaseComponentRequest
    {
        private Objects.FreewayDrawingLayout mLayout;
        private ModifyDrawingTitleBlockTransaction mTransaction;
        private DrawingTitleBlockData mModifiedBeforeData;
        private DrawingTitleBlockData mModifiedAfterData;

        public ModifyDrawingTitleBlockRequest(Objects.FreewayDocument fwDoc, Objects.FreewayDrawingLayout layout)
            : base(fwDoc)
        {
            mLayout = layout;
            // The snapshot must be taken before the layout is edited; otherwise the before and
            // after snapshots match and Execute records nothing.
            BackupTitleBlockData();
        }

        public override void Execute(ref Objects.FreewayStatus status)
        {
            UpdateTitleBlockData();        
            // When nothing changed, mTransaction stays null, so ClearTransaction then does
            // nothing.
            if (!mModifiedAfterData.IsEqualTo(mModifiedBeforeData))
            {
                mTransaction = new ModifyDrawingTitleBlockTransaction(FreewayDocument, mLayout);
                mTransaction.SetModifiedBeforeData(mModifiedBeforeData);
                mTransaction.SetModifiedAfterData(mModifiedAfterData);
            }            
        }

        private void BackupTitleBlockData()
        {
            mModifiedBeforeData = new DrawingTitleBlockData(mLayout);
        }

        public void UpdateTitleBlockData()
        {
            mModifiedAfterData = new DrawingTitleBlockData(mLayout);
        }

        public void ClearTransaction()
        {
            if (mTransaction != null)
            {
                mTransaction.Abort();
            }
        }

        /// <summary>
        /// UpdateTitleBlockData or Execute must run first; before that mModifiedAfterData is null.
        /// </summary>
        public bool IsReallyChanged()
        {
            return !mModifiedAfterData.IsEqualTo(mModifiedBeforeData);
        }

        /// <summary>
        /// Restores the layout only; any transaction created by Execute is left alone.
        /// </summary>
        public void DiscardPreviewChange()
        {
            mModifiedBeforeData.UpdateTitleBlock(mLayout);
        }  
    }
}
