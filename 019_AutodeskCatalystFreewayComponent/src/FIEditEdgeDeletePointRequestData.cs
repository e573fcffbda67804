using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Removes a point of the edge (and records its twin on the mirrored edge).
    /// </summary>
    public class FIEditEdgeDeletePointRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteDeletePoint(this);
        }

        public override bool WouldChangeNumberOfPoints()
        {
            return true;
        }

        public int mIdxOfPointToBeDeleted = -1;
        public int mIdxOfTwinPointToBeDeleted = -1;
        public TagIdType mEdgeId;
    }
}
