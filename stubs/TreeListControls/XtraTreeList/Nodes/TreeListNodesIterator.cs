// Stand-in for the tree-list/editor control suite: walks the nodes of a tree list, depth first.
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodesIterator
    {
        private readonly TreeList m_treeList;

        public TreeListNodesIterator(TreeList treeList) { m_treeList = treeList; }

        public void DoOperation(TreeListOperation operation)
        {
            Walk(operation, m_treeList.Nodes);
        }

        private static bool Walk(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.List.ToArray())
            {
                operation.Execute(node);
                if (!operation.CanContinueIteration(node))
                    return false;
                if (operation.NeedsVisitChildren(node) && !Walk(operation, node.Nodes))
                    return false;
            }
            return true;
        }
    }
}
