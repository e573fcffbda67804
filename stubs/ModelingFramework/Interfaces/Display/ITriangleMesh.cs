// Stand-in for the modelling framework: a triangle mesh.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ITriangleMesh : IBaseMesh
    {
        TriangleFormat Format { get; }
        bool TwoSided { get; }
        bool FlipWinding { get; }
    }
}
