// Stand-in for the modeller's object model: FreewayRelationship.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationship
    {
        /// <summary>The relationships of the component it belongs to; kept after removal.</summary>
        public FreewayRelationships Parent { get; set; }
    }
}
