// Stand-in for the modelling framework: an image map of an environment (lighting or feature texture).
namespace Autodesk.Catalyst.Components.Interfaces.Environments
{
    public interface IEnvMap
    {
    }
}
