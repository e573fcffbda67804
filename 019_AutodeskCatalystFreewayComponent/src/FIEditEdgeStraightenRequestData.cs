namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Straightens the selected edge.
    /// </summary>
    public class FIEditEdgeStraightenRequestData : FIEditEdgeRequestData
    {
        public override bool ExecuteRequest(FIEditEdgeRequest req)
        {
            return req.ExecuteStraightenEdge(this);
        }
    }
}
