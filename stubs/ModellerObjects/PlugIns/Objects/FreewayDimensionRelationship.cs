// Stand-in for the modeller's object model: a relationship of a relationship a 3-D dimension drives.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDimensionRelationship : FreewayRelationship
    {
        /// <summary>The dimension that shows and drives the value.</summary>
        public Freeway3DADimension Dimension { get; set; }
    }
}
