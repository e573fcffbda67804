// Stand-in for the ribbon library: the content of the application menu: its items and its document lists.

namespace Autodesk.Windows
{
    public class MenuContent
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();
        readonly RibbonItemCollection m_recentDocuments = new RibbonItemCollection();
        readonly RibbonItemCollection m_openDocuments = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
        public RibbonItemCollection RecentDocuments { get { return m_recentDocuments; } }
        public RibbonItemCollection OpenDocuments { get { return m_openDocuments; } }
    }
}
