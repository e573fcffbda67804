// Stand-in for the tree-list/editor control suite: the selected nodes of a tree list.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable
    {
        private readonly List<TreeListNode> m_list = new List<TreeListNode>();
        private readonly TreeList m_treeList;

        public TreeListMultiSelection(TreeList treeList) { m_treeList = treeList; }

        public int Count { get { return m_list.Count; } }
        public TreeListNode this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }
        public bool Contains(TreeListNode node) { return m_list.Contains(node); }

        public void Add(TreeListNode node)
        {
            if (node == null || m_list.Contains(node))
                return;
            m_list.Add(node);
            m_treeList.Invalidate();
        }

        public void Remove(TreeListNode node)
        {
            if (m_list.Remove(node))
                m_treeList.Invalidate();
        }

        public void Clear()
        {
            if (m_list.Count == 0)
                return;
            m_list.Clear();
            m_treeList.Invalidate();
        }

        internal void Set(TreeListNode node)
        {
            m_list.Clear();
            Add(node);
        }

        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }
}
