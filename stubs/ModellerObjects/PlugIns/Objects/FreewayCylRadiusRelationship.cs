// Stand-in for the modeller's object model: a relationship of the radius of cylindrical faces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCylRadiusRelationship : FreewayDimensionRelationship
    {
        public double Radius { get; set; }

        /// <summary>The faces that take the radius.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
    }
}
