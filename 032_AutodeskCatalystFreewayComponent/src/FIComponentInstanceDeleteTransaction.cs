/*
 * Undo/redo record for deleting a component instance from the document. It keeps the instance, the
 * index it had before deletion, and two parallel lists: the occurrence paths the delete removed
 * and their handles. Undo reinstates the instance at that index and then re-adds each path with
 * the handle at the same position. Redo deletes the instance again and removes each path. PostUndo
 * runs UpdateDimension after an undo.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIComponentInstanceDeleteTransaction : FIFreewayTransaction
    {
        private FreewayComponentInstance mgcComponentInstance;
        private int mOriginalIndex;
        private List<FreewayOccurrencePath> mAllOccurencePathsRemoved;
        /// <summary>
        /// Parallel to mAllOccurencePathsRemoved: entry i is the handle of path i, so this list
        /// must be at least as long as the path list.
        /// </summary>
        private List<ulong> mAllHandlesRemoved;

        public FIComponentInstanceDeleteTransaction(FreewayDocument gcDocument, FreewayComponentInstance gcComponentInstance, int originalIndex, List<FreewayOccurrencePath> allOccurencePathsRemoved, List<ulong> allHandlesRemoved, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                this.mgcComponentInstance = gcComponentInstance;
                this.mOriginalIndex = originalIndex;
                this.mAllOccurencePathsRemoved = allOccurencePathsRemoved;
                this.mAllHandlesRemoved = allHandlesRemoved;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            //Get the document
            FreewayDocument document = (FreewayDocument)this.Document;

            // The instance is reinstated before its occurrence paths are added back.
            document.ReinstateInstance(mgcComponentInstance, mOriginalIndex);

            //Add the removed OccurencePaths.
            for (int i = 0; i < mAllOccurencePathsRemoved.Count; i++)
            {
                FreewayOccurrencePath fieldPath = mAllOccurencePathsRemoved[i];
                ulong handle = mAllHandlesRemoved[i];
                // Path i is paired with handle i; for example, paths [p0, p1] with handles [h0,
                // h1] re-add p0 with h0, then p1 with h1.
                document.AddOccurrencePath(fieldPath, handle);
            }
        }

        public override void Redo()
        {
            //Get the document
            FreewayDocument document = (FreewayDocument)this.Document;

            document.DeleteInstance(mgcComponentInstance);
        
            //Remove all of the removed OccurrencePaths again.
            for (int i = 0; i < mAllOccurencePathsRemoved.Count; i++)
            {
                FreewayOccurrencePath fieldPath = mAllOccurencePathsRemoved[i];
                // Redo needs only the paths; the handle list is read only by Undo.
                document.RemoveOccurrencePath(fieldPath);
            }
        }

        /// <summary>
        /// Refreshes dimensions through the base class once the instance and its paths are back.
        /// </summary>
        public override void PostUndo()
        {
            this.UpdateDimension();
        }
    }
}
