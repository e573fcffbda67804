using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The constructor, the making and the release of the kernel's extend-surface feature and its edges,
    // which the request and 133's extend command call. The feature object is native
    // (the lost half).
    public partial class FIExtendSurfRequest
    {
        public FIExtendSurfRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
        }

        /// <summary>Makes a new kernel extend-surface feature for this run (one held is freed first).</summary>
        public unsafe void NewUCExtend()
        {
            this.DeleteUCExtend();
            this.mExtendSurf = Module1.NewUCExtendSurf();
        }

        /// <summary>
        /// Gives the feature the edges to extend, each list one chain of connected edges (the chain's
        /// index goes with each edge); with no feature made this is a no-op, as for SetBody.
        /// </summary>
        public unsafe void SetEdges(List<List<TagIdType>> edgeGroups, FreewayComponent gcComponent)
        {
            if (this.mExtendSurf == null)
                return;
            for (int group = 0; group < edgeGroups.Count; group++)
            {
                foreach (TagIdType edgeTag in edgeGroups[group])
                {
                    Module1.AddExtendSurfEdge(this.mExtendSurf, FITagUtil.FIGetEdgeFromTag(edgeTag), group);
                }
            }
        }

        /// <summary>Frees the kernel's extend-surface feature, if one is held.</summary>
        public unsafe void DeleteUCExtend()
        {
            if (this.mExtendSurf != null)
            {
                Module1.DeleteUCExtendSurf(this.mExtendSurf);
                this.mExtendSurf = null;
            }
        }
    }
}
