// Stand-in for the modelling framework: geometry drawn facing the screen.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ISprite
    {
    }
}
