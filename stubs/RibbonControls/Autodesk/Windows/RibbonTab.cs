// Stand-in for the ribbon library: a tab of the ribbon and its panels.
using System.Linq;

namespace Autodesk.Windows
{
    public class RibbonTab : RibbonObject
    {
        readonly RibbonPanelCollection m_panels;

        public RibbonTab()
        {
            m_panels = new RibbonPanelCollection(this);
        }

        public string Id { get { return Get<string>("Id"); } set { Set("Id", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string KeyTip { get { return Get<string>("KeyTip"); } set { Set("KeyTip", value); } }
        public bool IsVisible { get { return Get("IsVisible", true); } set { Set("IsVisible", value); } }
        public bool IsActive { get { return Get<bool>("IsActive"); } set { Set("IsActive", value); } }
        public bool IsMergedContextualTab { get { return Get<bool>("IsMergedContextualTab"); } set { Set("IsMergedContextualTab", value); } }
        public bool IsAnonymous { get { return Get<bool>("IsAnonymous"); } set { Set("IsAnonymous", value); } }
        public bool IsContextualTab { get { return Get<bool>("IsContextualTab"); } set { Set("IsContextualTab", value); } }
        public RibbonPanelCollection Panels { get { return m_panels; } }

        /// <summary>
        /// The ribbon the tab was added to.
        /// </summary>
        public RibbonControl RibbonControl { get { return Get<RibbonControl>("RibbonControl"); } internal set { Set("RibbonControl", value); } }

        /// <summary>
        /// Whether any panel of the tab has something to show; the host keeps it up to date.
        /// </summary>
        public bool HasAvailablePanels { get { return Get("HasAvailablePanels", true); } set { Set("HasAvailablePanels", value); } }

        /// <summary>
        /// Panels are named by their source's id.
        /// </summary>
        public RibbonPanel FindPanel(string id)
        {
            return m_panels.FirstOrDefault(panel => panel.Source != null && panel.Source.Id == id);
        }

        public RibbonItem FindItem(string id, out RibbonPanel parentPanel)
        {
            foreach (RibbonPanel panel in m_panels)
            {
                RibbonItem item = panel.Source == null ? null : panel.Source.FindItem(id);
                if (item != null)
                {
                    parentPanel = panel;
                    return item;
                }
            }
            parentPanel = null;
            return null;
        }
    }
}
