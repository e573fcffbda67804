// Stand-in for the modeller's object model: a relationship of the distance between two parallel straight edges.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayTwoLinearEdgesParallelDistanceRelationship : FreewayDimensionRelationship
    {
        public double Distance { get; set; }
    }
}
