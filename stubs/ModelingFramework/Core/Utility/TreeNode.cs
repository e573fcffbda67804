// Stand-in for the modelling framework: a node of a tree: a value and its child nodes.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class TreeNode<T> : IEnumerable<TreeNode<T>> where T : class
    {
        private readonly List<TreeNode<T>> mChildren = new List<TreeNode<T>>();

        public T Value { get; set; }

        public int Count
        {
            get { return mChildren.Count; }
        }

        /// <summary>Adds a child holding the value and returns it.</summary>
        public TreeNode<T> Add(T value)
        {
            TreeNode<T> node = new TreeNode<T>();
            node.Value = value;
            mChildren.Add(node);
            return node;
        }

        /// <summary>Adds the node, with its children, as a child.</summary>
        public TreeNode<T> Add(TreeNode<T> node)
        {
            mChildren.Add(node);
            return node;
        }

        public IEnumerator<TreeNode<T>> GetEnumerator()
        {
            return mChildren.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
