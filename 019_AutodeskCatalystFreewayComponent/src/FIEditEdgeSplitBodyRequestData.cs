using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Splits the periodic faces at the edge and at its mirrored edge, then reloads the body.
    /// </summary>
    public class FIEditEdgeSplitBodyRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteSplitBody(this);
        }

        public TagIdType mEd1;
        public TagIdType mEd2;
        public TagIdType mBodyId;
    }
}
