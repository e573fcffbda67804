// Stand-in for the modeller's object model: a relationship of the height of a cylinder between two planar faces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCylCylHeightRelationship : FreewayDimensionRelationship
    {
        public double Height { get; set; }
    }
}
