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

        /// <summary>Whether the geometry is a surface (a face or a work plane).</summary>
        bool IsSurfaceType();

        /// <summary>Whether the geometry is a curve (an edge or a work axis).</summary>
        bool IsCurveType();

        /// <summary>Whether the geometry is a point.</summary>
        bool IsPointType();
    }
}
