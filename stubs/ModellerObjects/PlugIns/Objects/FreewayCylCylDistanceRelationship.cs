// Stand-in for the modeller's object model: a relationship of the distance between the axes of two cylindrical faces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCylCylDistanceRelationship : FreewayDimensionRelationship
    {
        public double Distance { get; set; }

        /// <summary>The faces that move with the dimension.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
    }
}
