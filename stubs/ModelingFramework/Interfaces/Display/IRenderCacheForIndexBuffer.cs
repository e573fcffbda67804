// Stand-in for the modelling framework: a renderer's index buffer cache.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheForIndexBuffer : System.IDisposable
    {
    }
}
