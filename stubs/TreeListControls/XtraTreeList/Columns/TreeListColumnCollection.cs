// Stand-in for the tree-list/editor control suite: the columns of a tree list.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : IEnumerable
    {
        private readonly List<TreeListColumn> m_list = new List<TreeListColumn>();

        public TreeListColumnCollection(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; private set; }
        public int Count { get { return m_list.Count; } }
        public TreeListColumn this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }

        /// <summary>Looks a column up by field name, then by name.</summary>
        public TreeListColumn this[string fieldName]
        {
            get { return m_list.Find(c => c.FieldName == fieldName) ?? m_list.Find(c => c.Name == fieldName); }
        }

        /// <summary>Columns of a derived collection are made here.</summary>
        protected virtual TreeListColumn CreateColumn() { return new TreeListColumn(); }

        public TreeListColumn Add() { return Insert(m_list.Count); }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn column = Add();
            column.FieldName = fieldName;
            return column;
        }

        public void Add(TreeListColumn column) { Insert(m_list.Count, column); }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
                Add(column);
        }

        public TreeListColumn Insert(int index)
        {
            TreeListColumn column = CreateColumn();
            Insert(index, column);
            return column;
        }

        private void Insert(int index, TreeListColumn column)
        {
            int visibleIndex = column.VisibleIndex;
            column.SetVisibleIndexSilently(-1);
            m_list.Insert(Math.Min(Math.Max(index, 0), m_list.Count), column);
            column.TreeList = TreeList;
            TreeList.ColumnsChanged();
            if (visibleIndex >= 0)
                column.VisibleIndex = visibleIndex;
        }

        public int IndexOf(TreeListColumn column) { return m_list.IndexOf(column); }

        public void Remove(TreeListColumn column)
        {
            int index = m_list.IndexOf(column);
            if (index >= 0)
                RemoveAt(index);
        }

        public void RemoveAt(int index)
        {
            TreeListColumn column = m_list[index];
            column.VisibleIndex = -1;
            column.SortOrder = System.Windows.Forms.SortOrder.None;
            m_list.RemoveAt(index);
            TreeList.ColumnsChanged();
            column.TreeList = null;
        }

        public void Clear()
        {
            while (m_list.Count > 0)
                RemoveAt(m_list.Count - 1);
        }

        internal void Renumber()
        {
            for (int i = 0; i < m_list.Count; i++)
                m_list[i].AbsoluteIndex = i;
        }

        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }
}
