// Stand-in for the modeller's plug-in contracts: a geometry an assembly constraint holds on to,
// reached through an occurrence of its component.
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Interfaces
{
    public interface IConstrainableEntity
    {
        /// <summary>The occurrence the geometry is reached through.</summary>
        FreewayOccurrencePath OccurrencePath { get; set; }

        /// <summary>The entity constrained: a tag of a face or edge, or a work feature.</summary>
        object GetConstrainableEntity();

        bool IsEntitySame(IConstrainableEntity other);

        /// <summary>Whether the geometry stays where it is (an origin feature).</summary>
        bool IsFixed();
    }
}
