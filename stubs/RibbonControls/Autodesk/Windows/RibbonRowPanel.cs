// Stand-in for the ribbon library: a row of items inside a panel.

namespace Autodesk.Windows
{
    public class RibbonRowPanel : RibbonItem
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
    }
}
