using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// One stage of dragging a point of the edge: begun, modifying or completed.
    /// </summary>
    public class FIEditEdgeMovePointRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteMovePoint(this);
        }

        public EditEdgeMovePointState mState;
        public int mEditPointId;
        public TagIdType mAttachedEdgeId;
        public Point3d mNewPosition;
    }
}
