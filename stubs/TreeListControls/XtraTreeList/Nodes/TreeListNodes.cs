// Stand-in for the tree-list/editor control suite: the child rows of a node (or the roots of a tree list).
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return List.Count; } }
        public TreeListNode this[int index] { get { return index >= 0 && index < List.Count ? List[index] : null; } }

        public int IndexOf(TreeListNode node) { return List.IndexOf(node); }

        public TreeListNodes(TreeList treeList) : this(treeList, null) { }

        /// <summary>Adds a node to this list only (a collection of picked nodes); the node keeps its place in the tree.</summary>
        public void Add(TreeListNode node)
        {
            List.Add(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }
}
