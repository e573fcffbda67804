// Stand-in for the ribbon library: the control that shows a toolbar tray: one entry per toolbar of its source.
using System.Windows.Controls;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    public class ToolBarTrayControl : ItemsControl
    {
        ToolBarTraySource m_source;

        public ToolBarTraySource Source
        {
            get { return m_source; }
            set
            {
                m_source = value;
                ItemsSource = value == null ? null : value.Items;
            }
        }
    }
}
