using System.Collections;
using DevExpress.XtraTreeList.Nodes;

namespace CustomTreeListLib
{
    /// <summary>A node carrying the host's row style, row height and per-cell styles and tags.</summary>
    internal class CustomTreeListNode : TreeListNode
    {
        public CustomTreeListNode(int id, TreeListNodes owner)
            : base(id, owner)
        {
            Cells = new Hashtable();
        }

        public CellStyle RowStyle { get; set; }
        public int RowHeight { get; set; }

        /// <summary>The cells that have a style or tag, by column index.</summary>
        public Hashtable Cells { get; private set; }

        public int GetId() { return Id; }

        public new bool HasChildren() { return base.HasChildren; }

        /// <summary>The node's position among its siblings.</summary>
        public int GetIndex() { return Owner.IndexOf(this); }

        /// <summary>The cell of a column, made on first use.</summary>
        public CustomTreeListCell GetCell(int column)
        {
            CustomTreeListCell cell = Cells[column] as CustomTreeListCell;
            if (cell == null)
            {
                cell = new CustomTreeListCell(this, TreeList.Columns[column] as CustomTreeListColumn);
                Cells[column] = cell;
            }
            return cell;
        }
    }

    /// <summary>The host's style and tag for one cell.</summary>
    internal class CustomTreeListCell
    {
        private object m_tag;

        public CustomTreeListCell(CustomTreeListNode node, CustomTreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public CustomTreeListNode Node { get; private set; }
        public CustomTreeListColumn Column { get; private set; }
        public CellStyle CellStyle { get; set; }
        public void SetTag(object tag) { m_tag = tag; }
        public object GetTag() { return m_tag; }
    }
}
