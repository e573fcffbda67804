// Stand-in for the ribbon library: a tray of toolbars and the theme they are drawn with.
using System.Collections.ObjectModel;
using Autodesk.Internal.Windows.ToolBars;

namespace Autodesk.Windows.ToolBars
{
    public class ToolBarTraySource
    {
        readonly ObservableCollection<ToolBarSource> m_items = new ObservableCollection<ToolBarSource>();

        public ObservableCollection<ToolBarSource> Items { get { return m_items; } }
        public ToolBarTheme Theme { get; set; }
    }
}
