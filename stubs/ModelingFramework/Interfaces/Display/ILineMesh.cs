// Stand-in for the modelling framework: a line mesh.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ILineMesh : IBaseMesh
    {
        LineFormat Format { get; }
    }
}
