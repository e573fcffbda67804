namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Marks the relationship requests that drive a 3D annotation dimension (the FI3DA*RelationshipRequest
    /// classes). No caller reads a member through it.
    /// </summary>
    public interface IFreeway3DARelationshipRequest
    {
    }
}
