// Stand-in for the tree-list/editor control suite: arguments of a tree-list event.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, TreeListColumn column, SortOrder sortOrder, int result)
        {
            Node1 = node1; Node2 = node2; Column = column; SortOrder = sortOrder; Result = result;
            NodeValue1 = node1.GetValue(column); NodeValue2 = node2.GetValue(column);
        }
        public TreeListNode Node1 { get; private set; }
        public TreeListNode Node2 { get; private set; }
        public object NodeValue1 { get; private set; }
        public object NodeValue2 { get; private set; }
        public TreeListColumn Column { get; private set; }
        public SortOrder SortOrder { get; private set; }
        /// <summary>Negative, zero or positive, as for ascending order; the tree list reverses it for descending.</summary>
        public int Result { get; set; }
    }
}
