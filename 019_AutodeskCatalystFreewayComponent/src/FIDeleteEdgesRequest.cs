/*
 * Collects, per body, the edge ids to delete, on top of the body bookkeeping in
 * FIMultiBodyModificationRequest. AddEdge creates a per-body list the first time a body id appears
 * and registers that body with the base through AddBody. RemoveEdge drops an edge and, once a
 * body's list is empty, removes the body from both the dictionary and the base through RemoveBody.
 * Clear empties the dictionary and then the base, keeping the two in step.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FITag;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteEdgesRequest : FIMultiBodyModificationRequest
    {
        /// <summary>
        /// Keyed by body id using TagIdTypeComparer, so key equality follows that comparer; the
        /// initial capacity is 5.
        /// </summary>
        Dictionary<TagIdType, List<TagIdType>> mgcEdgeLists = null;

        public FIDeleteEdgesRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
            : base(gcDocument, gcComponent, false)
        {
            mgcEdgeLists = new Dictionary<TagIdType, List<TagIdType>>(5, new TagIdTypeComparer());
        }

        public void AddEdge(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType EdgeID)
        {
            List<TagIdType> edgeLists = null;

            // AddBody is called only the first time a body id is seen, so a body with several
            // edges is registered once.
            if (!this.mgcEdgeLists.TryGetValue(gcBodyId, out edgeLists))
            {
                // Make a new one
                edgeLists = new List<TagIdType>();

                this.mgcEdgeLists.Add(gcBodyId, edgeLists);

                AddBody(gcBodyId, gcFreewayBody);
            }

            // There is no duplicate check: adding the same edge twice stores it twice.
            edgeLists.Add(EdgeID);
        }

        public void RemoveEdge(TagIdType gcBodyId, FreewayBody gcFreewayBody, TagIdType EdgeID)
        {
            List<TagIdType> edgeList = null;

            // The body id must have been added before; if it is absent, edgeList stays null and
            // the next line throws NullReferenceException.
            this.mgcEdgeLists.TryGetValue(gcBodyId, out edgeList);

            // List.Remove drops only the first match, so an edge added twice needs two calls
            // before its body can be released.
            edgeList.Remove(EdgeID);

            // Remove body from dictionary if last edge has been removed
            if (edgeList.Count == 0)
            {
                // Remove empty body
                this.mgcEdgeLists.Remove(gcBodyId);

                RemoveBody(gcBodyId, gcFreewayBody);
            }
        }

        public void Clear()
        {
            mgcEdgeLists.Clear();
            base.Clear();
        }

        /// <summary>
        /// Dispose of our memory
        /// </summary>
        [System.Runtime.Versioning.ResourceExposure(System.Runtime.Versioning.ResourceScope.None)]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Free any managed memory here
                }
                    // Now, call the base class.
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Free any unmanaged memory here

                // Now, call the base class.
                base.Dispose(false);
            }
        }
    }

}
