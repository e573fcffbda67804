// Stand-in for the ribbon library: the ribbon settings the user keeps between sessions.
using Autodesk.Windows.ToolBars;

namespace Autodesk.Windows
{
    public class ComponentSettings
    {
        public QuickAccessToolBarLocation QuickAccessToolBarLocation { get; set; }
    }
}
