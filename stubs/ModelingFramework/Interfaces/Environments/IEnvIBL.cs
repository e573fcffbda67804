// Stand-in for the modelling framework: the image-based lighting of an environment.
namespace Autodesk.Catalyst.Components.Interfaces.Environments
{
    public interface IEnvIBL
    {
        /// <summary>The lights added to the image-based lighting.</summary>
        object AuxLighting { get; }
    }
}
