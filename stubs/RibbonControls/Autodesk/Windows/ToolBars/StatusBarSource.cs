// Stand-in for the ribbon library: the content of a status bar, its items in order.
namespace Autodesk.Windows.ToolBars
{
    public class StatusBarSource
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }
    }
}
