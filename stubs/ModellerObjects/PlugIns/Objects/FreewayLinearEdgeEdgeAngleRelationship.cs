// Stand-in for the modeller's object model: a relationship of the angle between two straight edges.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayLinearEdgeEdgeAngleRelationship : FreewayDimensionRelationship
    {
        /// <summary>In radians.</summary>
        public double Angle { get; set; }
    }
}
