// Stand-in for the modelling framework: a tree, given by its root node.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class Tree<T> : TreeNode<T> where T : class
    {
    }
}
