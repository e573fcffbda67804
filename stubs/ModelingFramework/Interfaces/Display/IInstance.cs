// Stand-in for the modelling framework: a scene node placing geometry.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IInstance : INode
    {
    }
}
