// Stand-in for the ribbon library: the panels of a tab.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonPanelCollection : ObservableCollection<RibbonPanel>
    {
        readonly RibbonTab m_owner;

        public RibbonPanelCollection()
        {
        }

        internal RibbonPanelCollection(RibbonTab owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, RibbonPanel item)
        {
            base.InsertItem(index, item);
            if (m_owner != null && item != null)
                item.Tab = m_owner;
        }
    }
}
