// Stand-in for the modelling framework: what a factory gets when it creates a registered type.
namespace Autodesk.Catalyst.Components.Interfaces.Types
{
    public interface IRegisteredTypeActivationContext
    {
    }
}
