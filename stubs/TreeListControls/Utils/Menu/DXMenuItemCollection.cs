// Stand-in for the tree-list/editor control suite: the items of a popup menu.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : IEnumerable
    {
        private readonly List<DXMenuItem> m_list = new List<DXMenuItem>();

        public int Count { get { return m_list.Count; } }
        public DXMenuItem this[int index] { get { return m_list[index]; } }

        public int Add(DXMenuItem item)
        {
            m_list.Add(item);
            return m_list.Count - 1;
        }

        public void Insert(int index, DXMenuItem item) { m_list.Insert(index, item); }
        public void RemoveAt(int index) { m_list.RemoveAt(index); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }
}
