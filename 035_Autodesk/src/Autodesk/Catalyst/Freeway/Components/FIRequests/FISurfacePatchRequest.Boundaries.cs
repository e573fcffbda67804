using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    // The edge and mixed boundary steps SetUCFeatureDataForClosedBoundaries calls beside its curve step:
    // each boundary edge goes to the kernel's surface patch feature with its
    // continuity (the feature is native, the lost half).
    public partial class FISurfacePatchRequest
    {
        private unsafe void SetUCFeatureDataForEdgeBoundary(FIBoundary boundary, UCSurfacePatchFeature* pSurfPatch)
        {
            foreach (FIBoundarySegment segment in boundary.BoundarySegments)
            {
                FIEdgeBoundarySegment edgeSegment = segment as FIEdgeBoundarySegment;
                if (edgeSegment != null)
                {
                    Module1.AddSurfacePatchEdge(pSurfPatch, FITagUtil.FIGetEdgeFromTag(edgeSegment.EdgeId), (int)edgeSegment.Continuity);
                }
            }
        }

        /// <summary>The edges as in an edge boundary, the curves as one wire as in a curve boundary.</summary>
        private unsafe void SetUCFeatureDataForMixBoundary(FIBoundary boundary, UCSurfacePatchFeature* pSurfPatch)
        {
            this.SetUCFeatureDataForEdgeBoundary(boundary, pSurfPatch);
            this.SetUCFeatureDataForCurveBoundary(boundary, pSurfPatch);
        }
    }
}
