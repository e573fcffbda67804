/*
 * Builds a flat list of tree nodes in the order a TreeList operation visits them, and then steps
 * through that list forward or backward, wrapping at either end. When a form is supplied, each
 * visited node that has children is handed to the form to populate them. Build the list fully
 * before calling NextNode or PrevNode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

//---------------------------
namespace GBClassLib
{
    class FindNodeCollector : TreeListOperation
    {
        private GlobalBOM bomForm;
        /// <summary>
        /// Visit order is kept as-is, so NextNode and PrevNode follow the traversal order rather
        /// than the on-screen order.
        /// </summary>
        private List<TreeListNode> nodes = new List<TreeListNode>();
        public FindNodeCollector(GlobalBOM bomForm)
        {
            this.bomForm = bomForm;
        }
        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            nodes.Add(node);
            // With a null form the collector only records nodes. The node is recorded before its
            // children are populated.
            if (bomForm != null)
            {
                if (node.HasChildren)
                    bomForm.PopulateSubnodes(node);
            }
        }
        public TreeListNode NextNode(TreeListNode node)
        {
            int ix = nodes.IndexOf(node);
            if (ix == -1)
                return null;

            // Wraps past the end, e.g. with 3 nodes the last index 2 becomes 3, which equals Count
            // and so goes back to 0.
            ix++;
            if (ix == nodes.Count)
                ix = 0;

            return nodes[ix];
        }
        public TreeListNode PrevNode(TreeListNode node)
        {
            int ix = nodes.IndexOf(node);
            if (ix == -1)
                return null;

            ix--;
            // Wraps before the start: index 0 becomes -1, which maps to Count - 1, the last node.
            if (ix == -1)
                ix = nodes.Count - 1;

            return nodes[ix];
        }
        public List<TreeListNode> Nodes
        {
            get { return nodes; }
        }
    }
}
