// Stand-in for the modelling framework: a shape of an environment's world (ground, backdrop).
namespace Autodesk.Catalyst.Components.Interfaces.Environments
{
    public interface IEnvFeature
    {
    }
}
