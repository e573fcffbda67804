// Stand-in for the modelling framework: a two-colour background.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IGradientBackground : IBackground
    {
    }
}
