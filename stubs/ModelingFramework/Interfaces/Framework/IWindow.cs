// Stand-in for the modelling framework: a window a renderer draws into.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IWindow
    {
    }
}
