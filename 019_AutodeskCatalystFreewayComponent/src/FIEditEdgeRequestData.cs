namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Base for one edit-edge step; each subclass runs its step through the request in
    /// ExecuteRequest and returns false on failure.
    /// </summary>
    public abstract class FIEditEdgeRequestData
    {
        public abstract bool ExecuteRequest(FIEditEdgeRequest req);

        /// <summary>Whether the step adds or removes points of the edge.</summary>
        public virtual bool WouldChangeNumberOfPoints()
        {
            return false;
        }
    }
}
