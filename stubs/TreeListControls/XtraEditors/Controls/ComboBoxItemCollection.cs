// Stand-in for the tree-list/editor control suite: the items of a list editor.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> m_list = new List<object>();

        public int Count { get { return m_list.Count; } }
        public object this[int index] { get { return m_list[index]; } }
        public int Add(object item) { m_list.Add(item); return m_list.Count - 1; }
        public void AddRange(object[] items) { m_list.AddRange(items); }
        public bool Contains(object item) { return m_list.Contains(item); }
        public void Clear() { m_list.Clear(); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }
}
