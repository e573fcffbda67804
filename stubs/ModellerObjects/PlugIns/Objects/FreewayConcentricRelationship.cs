// Stand-in for the modeller's object model: a relationship of cylindrical faces held on one axis.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayConcentricRelationship : FreewayRelationship
    {
    }
}
