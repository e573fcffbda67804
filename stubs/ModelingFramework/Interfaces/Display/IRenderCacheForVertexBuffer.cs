// Stand-in for the modelling framework: a renderer's vertex buffer cache.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheForVertexBuffer : System.IDisposable
    {
    }
}
