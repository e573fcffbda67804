// Stand-in for the modelling framework: an environment background.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IEnvironmentBackground : IBackground
    {
        ITexture Image { get; }
    }
}
