/*
 * Gathers the edges to chamfer, which may lie on bodies of several components, for a multi-body
 * modification request. AddEdge adds each edge to a flat list and to a per-component list, and
 * registers the edge's body with the base request. SetDistances stores the left and right offsets.
 * Lookup helpers check tags against the selected and processed lists, and GetSmoothEdgeListByIndex
 * turns one tangent-connected group into native edges. A natively allocated tagging manager lives
 * from construction until Dispose frees it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.Components.UCTransactionInterface;
using Autodesk.Catalyst.Freeway.Components.UCTaggingInterface;
using Autodesk.Catalyst.Freeway.Components.UCBodyModification;
using Autodesk.Catalyst.Freeway.Components.UCPluginInterface;
using Autodesk.Catalyst.Freeway.Components.UCDownloadInterface;
using Autodesk.Catalyst.Freeway.Components.UCRCCPluginSupport;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.UCRequestInterface;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class to create request to perform chamfer operation onn selected edges
    /// </summary>
    public class FIChamferEdgeRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Keeps edges in the order they were added, including duplicates, unlike the per-component
        /// lists in mgcAllSelectedEdges.
        /// </summary>
        List<TagIdType> mgcEdgeIDs;
        List<List<TagIdType>> mTangentConnectedEdgeGroups;
        List<TagIdType> mProcessedEdgeIDs;
        /// <summary>
        /// Native memory that the garbage collector does not track, so only FreeMCompTaggingManager
        /// releases it.
        /// </summary>
        unsafe MultiComponentBlendTaggingSupportManager *mpMCompTaggingManager;
        double mLeftOffsetDistance;
        double mRightOffsetDistance;
        Dictionary<FreewayComponent, List<TagIdType>> mgcAllSelectedEdges;

        /// <summary>
        /// Chamfer edge request constructor.
        /// </summary>
        /// <param name="gcComponent">The assembly or part component that contains the body from wich edges are selected or being managed.
        /// </param>
        unsafe public FIChamferEdgeRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent, true)
        {
            mgcEdgeIDs = new List<TagIdType>();
            // -1 for both distances marks them as not yet given through SetDistances.
            mLeftOffsetDistance = mRightOffsetDistance = -1;
            base.SetSMIManagedHistory(true);
            mgcAllSelectedEdges = new Dictionary<FreewayComponent, List<TagIdType>>();
            // Allocates 24 bytes natively and builds the manager in that block, pairing with
            // CleanupTaggingManager and delete in FreeMCompTaggingManager.
            mpMCompTaggingManager = Module1.ConstructTaggingManager((MultiComponentBlendTaggingSupportManager*)Module1.@new(24ul));
        }

        unsafe private void FreeMCompTaggingManager()
        {
            // Resetting the pointer to null after deleting it makes a second call do nothing, so
            // the block is never freed twice.
            if (mpMCompTaggingManager != null)
            {
                Module1.CleanupTaggingManager(mpMCompTaggingManager);
                Module1.delete(mpMCompTaggingManager);
                mpMCompTaggingManager = null;
            }
        }

        /// <summary>
        /// Used to clear and reusue request
        /// </summary>
        public void ClearEdgeList()
        {
            if (mgcEdgeIDs != null)
                if (mgcEdgeIDs is IDisposable)
                    (mgcEdgeIDs as IDisposable).Dispose();

            // Each list is replaced with a new empty one rather than cleared, so a reference taken
            // earlier keeps its old contents.
            mgcEdgeIDs = new List<TagIdType>();

            if (mTangentConnectedEdgeGroups != null)
                if (mTangentConnectedEdgeGroups is IDisposable)
                    (mTangentConnectedEdgeGroups as IDisposable).Dispose();

            mTangentConnectedEdgeGroups = new List<List<TagIdType>>();

            if (mProcessedEdgeIDs != null)
                if (mProcessedEdgeIDs is IDisposable)
                    (mProcessedEdgeIDs as IDisposable).Dispose();

            mProcessedEdgeIDs = new List<TagIdType>();

            // The dictionary is cleared in place because its field is set only in the constructor.
            mgcAllSelectedEdges.Clear();
        }

        /// <summary>
        /// Adds edge along with its component ID to be chamfered
        /// </summary>
        /// <param name="edgeID">The tag of the edge to chamfer.
        /// </param>
        /// <param name="gcBodyId">The tag of the body containing the edge to chamfer.
        /// </param>
        /// /// <param name="gcBody">The body associated to gcBodyId.
        /// </param>
        public void AddEdge(TagIdType edgeID, TagIdType gcBodyId, FreewayBody gcBody)
        {
            List<TagIdType> gcEdges = null;
            mgcEdgeIDs.Add(edgeID);

            base.AddBody(gcBodyId, gcBody);

            // The indexer throws KeyNotFoundException unless gcBodyId has an entry in
            // mgcBodyIdComponents by this point.
            FreewayComponent gcComponent = mgcBodyIdComponents[gcBodyId];

            if (!mgcAllSelectedEdges.TryGetValue(gcComponent, out gcEdges))
            {
                gcEdges = new List<TagIdType>();
                mgcAllSelectedEdges.Add(gcComponent, gcEdges);
            }

            // Adding the same edge twice leaves one entry for its component, while mgcEdgeIDs
            // holds it twice.
            if (!gcEdges.Contains(edgeID))
                gcEdges.Add(edgeID);
        }

        /// <summary>
        /// If set this will be the absoulte distance value
        /// </summary>
        public void SetDistances(double leftDistance, double rightDistance)
        {
            mLeftOffsetDistance = leftDistance;
            mRightOffsetDistance = rightDistance;
        }

        private bool IsProcessed(TagIdType edgeTagID)
        {
            // Scans the list linearly so that equality follows TagIdTypeComparer rather than the
            // default equality of TagIdType.
            TagIdTypeComparer gcTagIdComparer = new TagIdTypeComparer();

            foreach (TagIdType liTagId in mProcessedEdgeIDs)
            {
                if (gcTagIdComparer.Equals(liTagId, edgeTagID))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsUserSelectedEdge(TagIdType edgeTagID)
        {
            TagIdTypeComparer gcTagIdComparer = new TagIdTypeComparer();

            foreach (TagIdType liTagId in mgcEdgeIDs)
            {
                if (gcTagIdComparer.Equals(liTagId, edgeTagID))
                {
                    return true;
                }
            }

            return false;
        }

        unsafe private bool GetSmoothEdgeListByIndex(int index, ENTITY_LIST* connectedEdgeList)
        {
            // With 2 groups, index 2 gives 2 < 3 and returns false, leaving connectedEdgeList
            // untouched. An empty group also returns false.
            if (mTangentConnectedEdgeGroups.Count < (index + 1))
                return false;

            List<TagIdType> connectedEdgeTags = mTangentConnectedEdgeGroups[index];

            if (connectedEdgeTags.Count == 0)
                return false;

            foreach (TagIdType tag in mTangentConnectedEdgeGroups[index])
            {
                // Each tag in the group is resolved to a native edge and appended, so the caller's
                // list grows by the group's size.
                EDGE* edge = (EDGE*)FITagUtil.FIGetEdgeFromTag(tag);
                Module1.AddToEntityList(connectedEdgeList, (ENTITY*)edge);
            }
            return true;
        }

        /// <summary>
        /// Lets this method handle corrupted-state exceptions raised from the native cleanup.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block runs the base disposal even if the native cleanup throws.
                try
                {
                    FreeMCompTaggingManager();

                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path leaves the native manager alone and passes false to the base.
                base.Dispose(false);
            }
        }
    }
}
