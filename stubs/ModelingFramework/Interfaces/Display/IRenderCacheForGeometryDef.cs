// Stand-in for the modelling framework: a renderer's geometry definition cache.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCacheForGeometryDef : System.IDisposable
    {
    }
}
