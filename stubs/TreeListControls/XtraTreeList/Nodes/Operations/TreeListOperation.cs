// Stand-in for the tree-list/editor control suite: an operation run over nodes by TreeList.NodesIterator.
using System;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        /// <summary>False stops the whole walk after this node.</summary>
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }

        /// <summary>False skips this node's children.</summary>
        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
    }
}
