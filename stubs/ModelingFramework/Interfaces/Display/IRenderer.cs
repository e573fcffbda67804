// Stand-in for the modelling framework: a renderer drawing display lists into a render target.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRenderer
    {
    }
}
