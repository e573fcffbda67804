// Stand-in for the modelling framework: keeps the display nodes a graphics factory built.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IDisplayNodeGraphicsCache
    {
    }
}
