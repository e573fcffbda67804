// Stand-in for the modelling framework: a renderer's cache for one display object.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderCache : System.IDisposable
    {
    }
}
