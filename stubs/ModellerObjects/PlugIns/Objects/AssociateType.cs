// Stand-in for the modeller's object model: what an annotation plane is associated with.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum AssociateType
    {
        kNoAssociate
    }
}
