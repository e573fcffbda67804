// Stand-in for the modelling framework: a placed instance of a component, as the framework's
// interfaces see it.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IComponentInstance
    {
    }
}
