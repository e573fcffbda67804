// Stand-in for the modelling framework: the world of an environment (grid, background, features).
namespace Autodesk.Catalyst.Components.Interfaces.Environments
{
    public interface IEnvWorld
    {
    }
}
