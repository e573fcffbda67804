// Stand-in for the modelling framework: the vertex data of a mesh.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IVertexBufferData
    {
    }
}
