using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CustomTreeListLib
{
    /// <summary>A column carrying the host's tag and its cell and header styles.</summary>
    internal class CustomTreeListColumn : TreeListColumn
    {
        private object m_tag;

        public CellStyle ColumnStyle { get; set; }
        public CellStyle ColumnHeaderStyle { get; set; }
        public void SetTag(object tag) { m_tag = tag; }
        public object GetTag() { return m_tag; }

        /// <summary>Switches one column option, numbered as in CustomColumnOptionsFlags.</summary>
        public void SetOptions(int iOption, bool enabled)
        {
            switch ((CustomColumnOptionsFlags)iOption)
            {
                case CustomColumnOptionsFlags.AllowEdit: OptionsColumn.AllowEdit = enabled; break;
                case CustomColumnOptionsFlags.AllowMove: OptionsColumn.AllowMove = enabled; break;
                case CustomColumnOptionsFlags.AllowSize: OptionsColumn.AllowSize = enabled; break;
                case CustomColumnOptionsFlags.AllowSort: OptionsColumn.AllowSort = enabled; break;
                case CustomColumnOptionsFlags.FixedWidth: OptionsColumn.FixedWidth = enabled; break;
                case CustomColumnOptionsFlags.ReadOnly: OptionsColumn.ReadOnly = enabled; break;
                case CustomColumnOptionsFlags.ShowInCustomizationForm: OptionsColumn.ShowInCustomizationForm = enabled; break;
            }
        }
    }

    /// <summary>Makes the control's columns CustomTreeListColumns.</summary>
    internal class CustomTreeListColumnCollection : TreeListColumnCollection
    {
        public CustomTreeListColumnCollection(TreeList treeList)
            : base(treeList)
        {
        }

        protected override TreeListColumn CreateColumn()
        {
            return new CustomTreeListColumn();
        }
    }
}
