// Stand-in for the modelling framework: a renderer's texture cache.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheForTexture : System.IDisposable
    {
    }
}
