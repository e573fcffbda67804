// Stand-in for the modeller's object model: a relationship of the distance between a straight edge and a cylinder axis.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayLinearEdgeCylDistanceRelationship : FreewayDimensionRelationship
    {
        public double Distance { get; set; }

        /// <summary>The faces on the edge side.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> FacesOnLinearRef { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>The faces on the cylinder side.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> FacesOnCircularRef { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
    }
}
