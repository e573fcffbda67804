// Stand-in for the tree-list/editor control suite: a row of the tree list.
using System;
using System.Collections;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row: one value per column, child rows and its display state.</summary>
    public class TreeListNode
    {
        private readonly Hashtable m_values = new Hashtable();
        private bool m_expanded;
        private bool m_hasChildren;
        private bool m_visible = true;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner == null ? null : owner.TreeList, this);
            ImageIndex = SelectImageIndex = StateImageIndex = -1;
        }

        public int Id { get; private set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeList TreeList { get { return Owner == null ? null : Owner.TreeList; } }
        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }

        public TreeListNode RootNode
        {
            get
            {
                TreeListNode node = this;
                while (node.ParentNode != null)
                    node = node.ParentNode;
                return node;
            }
        }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public bool HasChildren
        {
            get { return m_hasChildren || Nodes.Count > 0; }
            set { m_hasChildren = value; Changed(); }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Changed(); }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
        }

        /// <summary>Expanding asks BeforeExpand/BeforeCollapse first and reports NodeChanged and AfterExpand/AfterCollapse.</summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value)
                    return;
                if (TreeList != null && !TreeList.RaiseBeforeExpandCollapse(this, value))
                    return;
                m_expanded = value;
                Changed();
                if (TreeList == null)
                    return;
                TreeList.RaiseNodeChanged(this, NodeChangeTypeEnum.Expanded);
                TreeList.RaiseAfterExpandCollapse(this, value);
            }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in Nodes)
                child.ExpandAll();
        }

        public object GetValue(object column)
        {
            TreeListColumn col = ResolveColumn(column);
            return col == null ? null : m_values[col];
        }

        public void SetValue(object column, object value)
        {
            TreeListColumn col = ResolveColumn(column);
            if (col == null)
                return;
            m_values[col] = value;
            if (TreeList != null)
                TreeList.RaiseNodeChanged(this, NodeChangeTypeEnum.Value);
        }

        public string GetDisplayText(object column)
        {
            object value = GetValue(column);
            TreeListColumn col = ResolveColumn(column);
            if (col != null && col.ColumnEdit != null)
                return col.ColumnEdit.GetDisplayText(value);
            return value == null ? string.Empty : value.ToString();
        }

        internal void SetValuesSilently(object[] values)
        {
            for (int i = 0; values != null && i < values.Length && i < TreeList.Columns.Count; i++)
                m_values[TreeList.Columns[i]] = values[i];
        }

        /// <summary>A column is named by index, by TreeListColumn or by field name.</summary>
        private TreeListColumn ResolveColumn(object column)
        {
            if (column is TreeListColumn || TreeList == null)
                return column as TreeListColumn;
            if (column is int)
                return TreeList.Columns[(int)column];
            return column is string ? TreeList.Columns[(string)column] : null;
        }

        private void Changed()
        {
            if (TreeList != null)
                TreeList.NodesChanged();
        }
    }
}
