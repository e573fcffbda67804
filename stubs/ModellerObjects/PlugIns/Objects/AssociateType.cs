// Stand-in for the modeller's object model: what an annotation plane is associated with.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum AssociateType
    {
        kNoAssociate,
        // the kinds an annotation plane takes from a dimension's references
        NONE = kNoAssociate,
        CENTER_POINT,
        EDGE_TO_FACE,
        EDGE_TO_EDGE,
        EDGES_SAME_PLANE
    }
}
