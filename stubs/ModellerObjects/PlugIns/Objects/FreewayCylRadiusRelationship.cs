// Stand-in for the modeller's object model: a relationship of the radius of cylindrical faces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCylRadiusRelationship : FreewayDimensionRelationship
    {
        public double Radius { get; set; }

        /// <summary>The faces that take the radius.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> Faces { get; } = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();

        /// <summary>True when Size is a radius, false when it is a diameter.</summary>
        public bool IsRadius { get; set; } = true;

        /// <summary>The size as entered: the radius, or the diameter when IsRadius is false.</summary>
        public double Size
        {
            get { return IsRadius ? Radius : Radius * 2.0; }
            set { Radius = IsRadius ? value : value / 2.0; }
        }
    }
}
