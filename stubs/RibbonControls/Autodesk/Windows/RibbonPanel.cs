// Stand-in for the ribbon library: a panel of a tab, showing a panel source.
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class RibbonPanel : RibbonObject
    {
        public RibbonPanelSource Source { get { return Get<RibbonPanelSource>("Source"); } set { Set("Source", value); } }
        public bool IsAnonymous { get { return Get<bool>("IsAnonymous"); } set { Set("IsAnonymous", value); } }

        /// <summary>
        /// The tab the panel was added to, and that tab's ribbon.
        /// </summary>
        public RibbonTab Tab { get { return Get<RibbonTab>("Tab"); } internal set { Set("Tab", value); } }
        public RibbonControl RibbonControl { get { return Tab == null ? null : Tab.RibbonControl; } }
        public bool IsVisible { get { return Get("IsVisible", true); } set { Set("IsVisible", value); } }
        public bool IsFloating { get { return Get<bool>("IsFloating"); } set { Set("IsFloating", value); } }
        public bool IsPinned { get { return Get<bool>("IsPinned"); } set { Set("IsPinned", value); } }
        public bool IsContextualTabThemeIgnored { get { return Get<bool>("IsContextualTabThemeIgnored"); } set { Set("IsContextualTabThemeIgnored", value); } }
        public Brush CustomPanelTitleBarBackground { get { return Get<Brush>("CustomPanelTitleBarBackground"); } set { Set("CustomPanelTitleBarBackground", value); } }
    }
}
