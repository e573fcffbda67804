// Stand-in for the ribbon library: walks the items of a panel, descending into row panels.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Windows
{
    public class RibbonItemEnumerator : IEnumerator<RibbonItem>, IEnumerable<RibbonItem>
    {
        readonly IEnumerable<RibbonItem> m_items;
        IEnumerator<RibbonItem> m_walk;

        public RibbonItemEnumerator(IEnumerable<RibbonItem> items)
        {
            m_items = items;
            Reset();
        }

        public RibbonItem Current { get { return m_walk.Current; } }
        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            return m_walk.MoveNext();
        }

        public void Reset()
        {
            m_walk = Walk(m_items).GetEnumerator();
        }

        public void Dispose()
        {
        }

        public IEnumerator<RibbonItem> GetEnumerator()
        {
            return Walk(m_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        static IEnumerable<RibbonItem> Walk(IEnumerable<RibbonItem> items)
        {
            foreach (RibbonItem item in items)
            {
                yield return item;
                RibbonRowPanel row = item as RibbonRowPanel;
                if (row != null)
                {
                    foreach (RibbonItem inner in Walk(row.Items))
                        yield return inner;
                }
            }
        }
    }
}
