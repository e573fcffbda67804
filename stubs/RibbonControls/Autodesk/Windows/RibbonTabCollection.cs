// Stand-in for the ribbon library: the tabs of a ribbon; a tab added to a ribbon's collection knows its ribbon.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonTabCollection : ObservableCollection<RibbonTab>
    {
        readonly RibbonControl m_owner;

        public RibbonTabCollection()
        {
        }

        internal RibbonTabCollection(RibbonControl owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, RibbonTab item)
        {
            base.InsertItem(index, item);
            if (m_owner != null && item != null)
                item.RibbonControl = m_owner;
        }
    }
}
