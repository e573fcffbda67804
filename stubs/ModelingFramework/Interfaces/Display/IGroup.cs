// Stand-in for the modelling framework: a scene group node.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IGroup : INode
    {
    }
}
