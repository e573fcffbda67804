using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Merges the edge with another one, picked at a point, with the given continuity type.
    /// </summary>
    public class FIEditEdgeG2MergeRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteG2Merge(this);
        }

        public TagIdType mEdgeIdToMerge;
        public Point3d mClickPoint;
        public int mG2MergeType;
    }
}
