// Stand-in for the modeller's object model: a relationship of faces or edges held parallel.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayParallelRelationship : FreewayRelationship
    {
    }
}
