// Stand-in for the ribbon library: an entry of a ribbon menu; it may hold a submenu.

namespace Autodesk.Windows
{
    public class RibbonMenuItem : RibbonCommandItem
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
        public bool HasItems { get { return m_items.Count > 0; } }
        public bool IsSplit { get { return Get<bool>("IsSplit"); } set { Set("IsSplit", value); } }
    }
}
