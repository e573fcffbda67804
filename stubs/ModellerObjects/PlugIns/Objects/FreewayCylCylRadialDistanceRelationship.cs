// Stand-in for the modeller's object model: a relationship of the radial distance between two cylindrical faces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCylCylRadialDistanceRelationship : FreewayDimensionRelationship
    {
        public double Distance { get; set; }
    }
}
