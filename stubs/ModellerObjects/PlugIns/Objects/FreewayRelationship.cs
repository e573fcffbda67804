// Stand-in for the modeller's object model: FreewayRelationship.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationship
    {
    }
}
