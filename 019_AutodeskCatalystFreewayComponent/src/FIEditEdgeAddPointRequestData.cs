using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Inserts a point on the edge; mIdxOfNewPointAdded stays -1 until the point is in.
    /// </summary>
    public class FIEditEdgeAddPointRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteAddPoint(this);
        }

        public override bool WouldChangeNumberOfPoints()
        {
            return true;
        }

        public Point3d mNewPointPosition;
        public TagIdType mEdgeId;
        public int mIdxOfNewPointAdded = -1;
        public bool m_IsAddPointAtEnd;
    }
}
