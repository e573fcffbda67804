// Stand-in for the modelling framework: a lighting and background environment.
namespace Autodesk.Catalyst.Components.Interfaces.Environments
{
    public interface IEnvironment
    {
        /// <summary>The lighting of the environment.</summary>
        IEnvIBL Lighting { get; }
    }
}
