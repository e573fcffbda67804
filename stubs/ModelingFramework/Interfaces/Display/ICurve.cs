// Stand-in for the modelling framework: a curve drawn as geometry.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ICurve
    {
    }
}
