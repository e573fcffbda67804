// Stand-in for the modeller's object model: a relationship of the length of a straight edge.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayLinearEdgeLengthRelationship : FreewayDimensionRelationship
    {
        public double Length { get; set; }

        /// <summary>The faces that move with the edge end.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
    }
}
