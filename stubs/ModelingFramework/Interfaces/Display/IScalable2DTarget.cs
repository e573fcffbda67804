// Stand-in for the modelling framework: receives 2-D drawing that scales.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IScalable2DTarget
    {
    }
}
