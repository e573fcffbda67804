/*
 * Brings a ribbon command found by a search into view and marks it. StartShow maximizes the main
 * frame, activates the tab, turns off auto-hide, shows the panel, activates the item and saves the
 * panel's title bar look. Highlight swaps in a highlight brush and restores the saved look when
 * turned off, and EndShow also unpins the panel. Callers set RibTab, then RibPanel, then
 * ItemParent, because each setter clears the fields after it.
 */
using System.Windows.Media;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Internal.Windows;

namespace JalbeMex.InvAIRLookResources
{
    internal class InvSearchLocationRibbonBar : InvFlowRibbonSearchLocation
    {
        Autodesk.Windows.RibbonTab m_tab;
        Autodesk.Windows.RibbonPanel m_panel;
        Autodesk.Windows.RibbonItem m_itemParent;
        /// <summary>
        /// Title bar brush and theme flag saved by PreHighlight, so that Highlight(false) can put
        /// them back.
        /// </summary>
        Brush m_oldPanelTitleBarBackground;
        bool m_OldIsContextualTabThemeIgnored;
        public InvSearchLocationRibbonBar()
        {
            m_tab = null;
            m_panel = null;
            m_itemParent = null;
            m_oldPanelTitleBarBackground = null;
        }
        public InvSearchLocationRibbonBar(InvSearchLocationRibbonBar other) : base(other)
        {
            m_tab = other.m_tab;
            m_panel = other.m_panel;
            m_itemParent = other.m_itemParent;
            m_oldPanelTitleBarBackground = other.m_oldPanelTitleBarBackground;
        }        
        /// <summary>
        /// m_panel is used without a null check here, so callers must ensure it is set, as
        /// StartShow and Highlight do.
        /// </summary>
        void ActiveRibbonItem()
        {            
            RibbonCommandItem item = RibItem as Autodesk.Windows.RibbonCommandItem;
            // Toggle buttons are skipped, so only other command items get IsActive set.
            if (item != null && !(item is Autodesk.Windows.RibbonToggleButton))
                item.IsActive = true;
            if( m_itemParent != null )
            {
                // When the item sits inside a list button or combo, that container is made to show
                // it as its current entry.
                Autodesk.Windows.RibbonListButton listButton = m_itemParent as Autodesk.Windows.RibbonListButton;
                if( listButton != null )
                {
                    listButton.IsActive = true;
                    listButton.Current = RibItem;
                }
                else if( m_itemParent is Autodesk.Windows.RibbonCombo )
                {
                    Autodesk.Windows.RibbonCombo combo = m_itemParent as Autodesk.Windows.RibbonCombo;
                    combo.Current = RibItem;
                }
            }
            //Pin if found cmd is not on main panel, so we can see what cmd highlighted in the floating panel
            Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource panelSource = m_panel.Source as FlowRibbonPanelSource;
            if (panelSource != null && !panelSource.IsItemInMainPanel(RibItem)) 
                m_panel.IsPinned = true;
        }
        public override void StartShow()
        {            
            // Returns quietly unless the tab, panel, item and the tab's ribbon control are all
            // set.
            if (!IsValid())
                return;
            // Make ribbon visible
            InvFlowRibbonUtil.MaximizeMainFrame();
            m_tab.IsActive = true;
            // With auto-hide disabled, the ribbon stays open while the item is shown.
            m_tab.RibbonControl.AutoHideMode = RibbonAutoHideMode.Disabled;
            // Make panel visible
            m_panel.IsVisible = true;
            ActiveRibbonItem();
            PreHighlight();
        }
        /// <summary>
        /// Runs after the panel is shown and before any highlight, so the saved values are the
        /// panel's own look.
        /// </summary>
        void PreHighlight()
        {
            m_oldPanelTitleBarBackground = m_panel.CustomPanelTitleBarBackground;
            m_OldIsContextualTabThemeIgnored = m_panel.IsContextualTabThemeIgnored;
        }
        public override void Highlight(bool bHighlight)
        {
            if (m_panel == null)
                return;
            if(bHighlight)
            {
                // The cast gives null if the resource is not a LinearGradientBrush.
                m_panel.CustomPanelTitleBarBackground = Module.Resources["FindCommandHighlightColor"] as LinearGradientBrush;
                m_panel.IsContextualTabThemeIgnored = true;
                ActiveRibbonItem(); //Reactive the item again (after the previous highlight), as search flow ribbon will reset back the item
            }
            else
            {
                m_panel.CustomPanelTitleBarBackground = m_oldPanelTitleBarBackground;  // Restore all highlight flags
                m_panel.IsContextualTabThemeIgnored = m_OldIsContextualTabThemeIgnored;
            }
        }
        /// <summary>
        /// Highlight(false) restores whatever PreHighlight saved, so this relies on StartShow
        /// having run.
        /// </summary>
        public override void EndShow()
        {
            // Make the panel uninteresting
            Highlight(false); 
            // Make the panel uninteresting
            if (m_panel != null)
                m_panel.IsPinned = false;
        }
        /// <summary>
        /// m_itemParent is optional and not checked.
        /// </summary>
        public override bool IsValid()
        {
            if (m_tab == null)
                return false;
            if (m_panel == null)
                return false;
            if (RibItem == null)
                return false;
            if (m_tab.RibbonControl == null)
                return false;
            return true;
        }
        public RibbonTab RibTab
        {
            get { return m_tab; }
            // A new tab makes any earlier panel and parent meaningless, so both are cleared.
            set
            {
                m_tab = value;
                m_panel = null;
                m_itemParent = null;
            }
        }
        public RibbonPanel RibPanel
        {
            get { return m_panel; }
            // Clears the parent, which belongs to the previous panel.
            set
            {
                m_panel = value;
                m_itemParent = null;
            }
        }
        public RibbonItem ItemParent
        {
            get { return m_itemParent; }
            set { m_itemParent = value; }
        }
    }
}
