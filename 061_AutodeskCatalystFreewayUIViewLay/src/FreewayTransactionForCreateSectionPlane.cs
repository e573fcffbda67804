/*
 * An undoable transaction for creating one section plane in a section group. Undo marks the
 * plane's storage state Deleted. Redo marks it Created again and adds it back to the group. Abort
 * runs Undo and then hands itself to the transaction manager, while Commit only hands itself over.
 * UndoForDiscard reuses Undo.
 */
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class FreewayTransactionForCreateSectionPlane : FreewayTransaction
    {
        /// <summary>
        /// The preview flag goes only to the base constructor; the plane, its group and the
        /// SectionPlanes collection are kept for the later undo and redo steps.
        /// </summary>
        public FreewayTransactionForCreateSectionPlane(FreewayDocument document, SectionPlanes sectionPlanes, SectionGroup sectionGroup, SectionPlane sectionPlane, bool preview) : base(document, preview)
        {
            mSectionPlane = sectionPlane;
            mSectionGroup = sectionGroup;
            mParent = sectionPlanes;
        }

        public override void Undo()
        {            
            // Only the storage state changes here; no call removes the plane from the group.
            mSectionPlane._StorageChangeState(StorageObjectStates.Deleted);
        }

        public override void Redo()
        {
            mSectionPlane._StorageChangeState(StorageObjectStates.Created);
            mSectionGroup.Add(mSectionPlane);            
        }

        public override uint Size
        {
            get { return 0; }
        }

        public override void Commit()
        {
            TransactionManager.CommitTransaction(this);
        }

        public override void Abort()
        {
            // Undo runs first, so the plane is already marked Deleted by the time the manager
            // handles the abort.
            Undo();
            TransactionManager.AbortTransaction(this);
        }

        public override void UndoForDiscard()
        {
            this.Undo();
        }

        private SectionPlane mSectionPlane;
        private SectionGroup mSectionGroup;
        private SectionPlanes mParent;
    }
}
