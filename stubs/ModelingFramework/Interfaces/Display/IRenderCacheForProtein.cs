// Stand-in for the modelling framework: a renderer's library material cache.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheForProtein : System.IDisposable
    {
    }
}
