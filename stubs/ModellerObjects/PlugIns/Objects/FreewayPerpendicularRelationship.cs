// Stand-in for the modeller's object model: a relationship of faces or edges held at right angles.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayPerpendicularRelationship : FreewayRelationship
    {
        /// <summary>The angle held between the faces.</summary>
        public double Angle { get; set; }
    }
}
