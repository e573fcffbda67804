/*
 * Undo and redo step for a title block edit: Undo writes the before snapshot onto the layout, and
 * Redo writes the after snapshot. Both snapshots are supplied through the setters after
 * construction, and each is applied through SetTitleBlockData.
 */
namespace Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests
{
    using Autodesk.Catalyst.Components.Framework.Objects;    
    using Objects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Components = Autodesk.Catalyst.Freeway.Components;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

    public class ModifyDrawingTitleBlockTransaction : FreewayTransaction
    {
        private Objects.FreewayDrawingLayout mLayout;
        private DrawingTitleBlockData mModifiedBeforeData;
        private DrawingTitleBlockData mModifiedAfterData;

        public ModifyDrawingTitleBlockTransaction(Objects.FreewayDocument doc, Objects.FreewayDrawingLayout layout) 
            : base(doc, false)
        {              
            mLayout = layout;            
        }

        /// <summary>
        /// Requires SetModifiedBeforeData to have been called; a null snapshot fails inside
        /// SetTitleBlockData.
        /// </summary>
        public override void Undo()
        {
            SetTitleBlockData(mModifiedBeforeData);
        } 

        public override void Redo()
        {
            // Requires SetModifiedAfterData to have been called first.
            SetTitleBlockData(mModifiedAfterData);
        }

        public override uint Size
        {
            // Reports a fixed size of 100 whatever the table holds.
            get { return 100; }
        }
        public void SetModifiedBeforeData(DrawingTitleBlockData data)
        {
            mModifiedBeforeData = data;
        }

        public void SetModifiedAfterData(DrawingTitleBlockData data)
        {
            mModifiedAfterData = data;
        }

        public void SetTitleBlockData(DrawingTitleBlockData data)
        {
            // Delegates to the snapshot, which writes only the fields that differ and then
            // refreshes the layout's border.
            data.UpdateTitleBlock(mLayout);
        }
    }
}
