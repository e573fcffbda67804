// Stand-in for the tree-list/editor control suite: a column of the tree list.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private int m_visibleIndex = -1;
        private int m_width = 75;
        private SortOrder m_sortOrder = SortOrder.None;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            AppearanceCell = new AppearanceObject();
            Caption = FieldName = Name = string.Empty;
            SortIndex = -1;
        }

        public TreeList TreeList { get; internal set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FixedStyle Fixed { get; set; }
        public int SortIndex { get; internal set; }

        /// <summary>Index in TreeList.Columns, which is also the index of the node values it shows.</summary>
        public int AbsoluteIndex { get; internal set; }

        /// <summary>The type of the values the column holds (object while it holds none or mixed ones).</summary>
        public Type ColumnType
        {
            get
            {
                Type type = null;
                if (TreeList != null)
                    foreach (object value in TreeList.AllValues(this))
                        if (value != null && (type = type ?? value.GetType()) != value.GetType())
                            return typeof(object);
                return type ?? typeof(object);
            }
        }

        public string GetCaption() { return Caption.Length > 0 ? Caption : FieldName; }

        public int Width
        {
            get { return m_width; }
            set
            {
                m_width = Math.Max(value, 2);
                if (TreeList != null)
                    TreeList.RaiseColumnWidthChanged(this);
            }
        }

        /// <summary>Position among the shown columns; -1 hides the column. Other columns shift to make room.</summary>
        public int VisibleIndex
        {
            get { return m_visibleIndex; }
            set
            {
                if (TreeList == null)
                    m_visibleIndex = value < 0 ? -1 : value;
                else
                    TreeList.SetColumnVisibleIndex(this, value);
            }
        }

        internal void SetVisibleIndexSilently(int index) { m_visibleIndex = index; }

        public bool Visible
        {
            get { return m_visibleIndex >= 0; }
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? (TreeList == null ? 0 : TreeList.VisibleColumns.Count) : -1;
            }
        }

        /// <summary>Setting an order makes the column the last sort key; None drops it from the sort.</summary>
        public SortOrder SortOrder
        {
            get { return m_sortOrder; }
            set
            {
                if (m_sortOrder == value)
                    return;
                m_sortOrder = value;
                if (TreeList != null)
                    TreeList.SetColumnSort(this);
            }
        }

        public void BestFit()
        {
            if (TreeList != null)
                TreeList.BestFitColumn(this);
        }
    }
}
