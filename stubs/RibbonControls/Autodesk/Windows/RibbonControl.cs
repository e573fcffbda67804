// Stand-in for the ribbon library: the ribbon control: its tabs and where it is docked. Layout and drawing are left to WPF.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Autodesk.Internal.Windows;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Windows
{
    public class RibbonControl : Control
    {
        readonly RibbonTabCollection m_tabs;
        readonly List<IContextMenuHandler> m_contextMenuHandlers = new List<IContextMenuHandler>();
        readonly ObservableCollection<RibbonPanel> m_floatingPanels = new ObservableCollection<RibbonPanel>();

        public RibbonControl()
        {
            m_tabs = new RibbonTabCollection(this);
        }

        public RibbonTabCollection Tabs { get { return m_tabs; } }
        public ReadOnlyCollection<RibbonPanel> FloatingPanels { get { return new ReadOnlyCollection<RibbonPanel>(m_floatingPanels); } }
        public RibbonAutoHideMode AutoHideMode { get; set; }
        public RibbonAutoHideMode CurrentAutoHideMode { get { return AutoHideMode; } }
        public RibbonDock Dock { get; set; }
        public bool IsTruncated { get; set; }

        /// <summary>
        /// The window the ribbon is hosted in; the ribbon follows its size.
        /// </summary>
        public IRibbonControlHostWindow HostWindow { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public event System.EventHandler<RibbonWindowSizeEventArgs> PanelBarPopupSizeChanged;
        public event System.EventHandler AutoHideModeChanged;
        public event System.EventHandler<RibbonContextMenuEventArgs> ContextMenuOpened;
        public event System.EventHandler<RibbonContextMenuEventArgs> ContextMenuClosed;

        /// <summary>
        /// The entries of the ribbon's minimize button.
        /// </summary>
        public ToolBarSource MinimizeButtonSource { get; set; }

        /// <summary>
        /// The active tab; setting one makes it the only active tab.
        /// </summary>
        public RibbonTab ActiveTab
        {
            get { return m_tabs.FirstOrDefault(tab => tab.IsActive); }
            set
            {
                foreach (RibbonTab tab in m_tabs)
                    tab.IsActive = tab == value;
            }
        }

        public RibbonTab FindTab(string id)
        {
            return m_tabs.FirstOrDefault(tab => tab.Id == id);
        }

        /// <summary>
        /// The first panel with the id, in the active tab only or in every tab.
        /// </summary>
        public RibbonPanel FindPanel(string id, bool activeTabOnly)
        {
            return SearchedTabs(activeTabOnly).Select(tab => tab.FindPanel(id)).FirstOrDefault(panel => panel != null);
        }

        /// <summary>
        /// The first item with the id, in the active tab only or in every tab.
        /// </summary>
        public RibbonItem FindItem(string id, bool activeTabOnly)
        {
            RibbonPanel panel;
            return SearchedTabs(activeTabOnly).Select(tab => tab.FindItem(id, out panel)).FirstOrDefault(item => item != null);
        }

        IEnumerable<RibbonTab> SearchedTabs(bool activeTabOnly)
        {
            return activeTabOnly ? m_tabs.Where(tab => tab.IsActive) : m_tabs;
        }

        public void AddContextMenuHandler(IContextMenuHandler handler)
        {
            m_contextMenuHandlers.Add(handler);
        }

        /// <summary>
        /// Lets the host take over the context menu of an item; false keeps the ribbon's own menu.
        /// </summary>
        protected virtual bool HostContextMenu(RibbonContextMenuEventArgs e)
        {
            return false;
        }
    }
}
