// Stand-in for the modelling framework: a single-colour background.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface ISolidBackground : IBackground
    {
    }
}
