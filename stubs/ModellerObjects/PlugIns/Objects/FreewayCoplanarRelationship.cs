// Stand-in for the modeller's object model: a relationship of planar faces held in one plane, or at an offset.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayCoplanarRelationship : FreewayRelationship
    {
        /// <summary>The distance between the planes.</summary>
        public double Offset { get; set; }
    }
}
