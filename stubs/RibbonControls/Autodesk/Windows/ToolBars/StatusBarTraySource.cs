// Stand-in for the ribbon library: a tray of items at the side of a status bar.
namespace Autodesk.Windows.ToolBars
{
    public class StatusBarTraySource
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
    }
}
