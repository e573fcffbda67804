// Stand-in for the modelling framework: a scene node.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface INode
    {
    }
}
