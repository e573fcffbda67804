/*
 * Adapts the flow ribbon control to its host application. The static constructor runs once and
 * registers a cookie generator, a component host service and a ribbon searcher on
 * ComponentManager, so every ribbon shares them. Each instance hooks its own visibility, load and
 * size events and adds a context menu handler that disables "Add to QAT" for items already on the
 * toolbar. Dock state, colour icon choice and the popup flag live in static fields shared by all
 * ribbons. Docking, sizing, appearance and diagnostics requests go to
 * InvFlowRibbonUtil.MessageDispatcher, while the lookup helpers walk tabs, panels and items by Id
 * or title.
 */
using Autodesk.Windows;
using System;
using JalbeMex.InvAIRLookResources.Navigation.Team;
using System.Windows;
using System.Collections.ObjectModel;
using JalbeMex.Automation;
using Autodesk.Ribbon.FlowRibbon;
using JalbeMex.Framework.VbSupport;
using System.Windows.Automation.Peers;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls;
using Autodesk.Internal.Windows;
using System.Linq;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Ribbon control whose instances subscribe to their own events in the constructor but share
    /// the static settings and the services registered on ComponentManager.
    /// </summary>
    public class InvFlowRibbonControl : FlowRibbonControl
    {
        #region Automation
        /// <summary>
        /// This class allows Ribbon Control UI to be tested automatically
        /// </summary>
        public class InvFlowRibbonControlPeer : FrameworkElementAutomationPeer
        {
            public InvFlowRibbonControlPeer(InvFlowRibbonControl control) : base(control) { }

            protected override String GetClassNameCore()
            {
                return "InvFlowRibbonControl";
            }

            protected override AutomationControlType GetAutomationControlTypeCore()
            {
                return AutomationControlType.Custom;
            }

            protected override string GetAutomationIdCore()
            {
                // The Owner is cast back to the ribbon so automation sees the ribbon's Id; any
                // other owner falls back to the base peer's id.
                InvFlowRibbonControl flowRibbonControl = Owner as InvFlowRibbonControl;
                if (flowRibbonControl != null)
                {
                    return flowRibbonControl.Id;
                }

                return base.GetAutomationIdCore();
            }

            /// <summary>
            /// The automation name is also the ribbon Id, so tools can match the control by either
            /// property.
            /// </summary>
            protected override String GetNameCore()
            {
                InvFlowRibbonControl flowRibbonControl = Owner as InvFlowRibbonControl;
                if (flowRibbonControl != null)
                {
                    return flowRibbonControl.Id;
                }

                return base.GetNameCore();
            }
        }

        /// <summary>
        /// WPF calls this to get the peer, so automation reports the class name
        /// "InvFlowRibbonControl" and the Id defined in the nested peer.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new InvFlowRibbonControlPeer(this);
        }

        #endregion

        /// <summary>
        /// Public entry point to the internal cookie parser; all three ref values are overwritten,
        /// with empty strings for any part the cookie lacks.
        /// </summary>
        public static void ParseQATCookie(string cookie, ref string tabId, ref string panelId, ref string itemId)
        {
            CookieGenerator.ParseQATCookie(cookie, ref tabId, ref panelId, ref itemId);
        }

        #region Ribbon component manager initialization
        /// <summary>
        /// Backing field for DebugToolTips; it is static, so one value holds for every ribbon.
        /// </summary>
        static bool bDebugToolTips = false;
        /// <summary>
        /// Runs once before the type is first used, so the services below are registered globally
        /// before any ribbon is built. Only the exact value "1" turns on the testing options; an
        /// unset or different value leaves them off.
        /// </summary>
        static InvFlowRibbonControl()
        {
			m_sShowUITestingOptions = (Environment.GetEnvironmentVariable("InventorRibbonUITestingOptions") == "1");

            ComponentManager.CookieGenerator = new CookieGenerator();
            ComponentManager.HostService = new ComponentHostService();
            ComponentManager.ApplicationMenu.SearchableContents.Add(InvFlowRibbonSearcher.Inst);
        }

        // whether to show debugger tooltip
        public static bool DebugToolTips
        {
            get
            {
                return bDebugToolTips;
            }
            set
            {
                bDebugToolTips = value;
            }
        }
        #endregion

        #region Cookie Generator
        /// <summary>
        /// Builds and parses cookie strings of the form "Prefix=Id", such as "Tab=Home", for tabs,
        /// panels and items.
        /// </summary>
        internal class CookieGenerator : ICookieGenerator
        {
            const string PREFIX_TAB = "Tab=";
            const string PREFIX_PANEL = "Panel=";
            const string PREFIX_ITEM = "Item=";

            /// <summary>
            /// A panel is identified by its Source.Id rather than its own. Objects that are not
            /// tabs, panels or items get null.
            /// </summary>
            public string GenerateCookie(object obj)
            {
                if (obj is RibbonTab)
                {
                    RibbonTab tab = obj as RibbonTab;
                    return PREFIX_TAB + tab.Id;
                }
                else if (obj is RibbonPanel)
                {
                    RibbonPanel panel = obj as RibbonPanel;
                    return PREFIX_PANEL + panel.Source.Id;
                }
                else if (obj is RibbonItem)
                {
                    RibbonItem item = obj as RibbonItem;
                    return PREFIX_ITEM + item.Id;
                }

                return null;
            }

            /// <summary>
            /// The outputs are reset first, so a part missing from the cookie comes back empty
            /// instead of keeping the caller's value. The cookie must not be null, because Split is
            /// called on it directly.
            /// </summary>
            public static void ParseQATCookie(string cookie, ref string tabId, ref string panelId, ref string itemId)
            {
                tabId = "";
                panelId = "";
                itemId = "";

                string[] parts = cookie.Split(new char[] {'/'});

                // Not all of 3 items have to be there.
                foreach (string assignment in parts)
                {
                    // Each part is tried as tab, then panel, then item, and the && stops at the
                    // first prefix that matches. For example "Tab=A/Item=B" gives tabId "A",
                    // panelId "" and itemId "B". A prefix that appears twice takes its last value,
                    // and parts with no known prefix are ignored.
                    if (!ExtractSuffix(assignment, PREFIX_TAB, ref tabId) &&
                        !ExtractSuffix(assignment, PREFIX_PANEL, ref panelId))
                    {
                        ExtractSuffix(assignment, PREFIX_ITEM, ref itemId);
                    }
                }
            }

            /// <summary>
            /// Copies everything after the prefix into value when the part starts with it, so
            /// "Panel=" on its own gives an empty value and still returns true.
            /// </summary>
            static bool ExtractSuffix(string assignment, string prefix, ref string value)
            {
                if (assignment.StartsWith(prefix))
                {
                    value = assignment.Substring(prefix.Length);
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Custom context menu items
        /// <summary>
        /// One instance is added by each ribbon constructor; it runs when a context menu opens on
        /// that ribbon.
        /// </summary>
        internal class ContextMenuHandler_DisableAddToQAT : IContextMenuHandler
        {
            public void RibbonControl_ContextMenuOpened(object sender, RibbonContextMenuEventArgs e)
            {
                // Only menus opened on an item are changed; tab and panel menus are left as they
                // are.
                if (e.Target == RibbonContextMenuTarget.Item)
                {
                    // Conditionally disable the "Add to QAT" item for items already added to QAT
                    foreach (Object item in e.ContextMenu.Items)
                    {
                        MenuItem menuItem = item as MenuItem;
                        if (menuItem != null)
                        {
                            // The entry is found by its CommandParameter and not by its text, so
                            // only the menu item with the "ID_AddToQAT" parameter can be disabled.
                            if (Object.Equals(menuItem.CommandParameter, "ID_AddToQAT"))
                            {
                                RibbonItem ribItem = e.Item;
                                // If the event carries no item, the entry stays enabled.
                                if (ribItem != null && QATContains(ribItem.Id))
                                {
                                    menuItem.IsEnabled = false;
                                }
                            }
                        }
                    }
                }
            }

            public void RibbonControl_ContextMenuClosed(object sender, RibbonContextMenuEventArgs e)
            {
            }

            /// <summary>
            /// Linear scan of the Quick Access Toolbar; each toolbar Id is passed through
            /// GlobalCommandHandler.TranslateCommandId before the exact, case-sensitive comparison
            /// with the ribbon item's Id.
            /// </summary>
            private bool QATContains(string commandId)
            {
                foreach (RibbonItem ribItem in ComponentManager.QuickAccessToolBar.Items)
                {
                    if (string.Equals(commandId, GlobalCommandHandler.TranslateCommandId(ribItem.Id)))
                        return true;
                }

                return false;
            }
        }
        #endregion

        #region Command host
        /// <summary>
        /// Registered globally in the static constructor; receives help requests raised by tooltips
        /// and by context menus.
        /// </summary>
        internal class ComponentHostService : IComponentHostService
        {
            /// <summary>
            /// The sender is either a tooltip, whose DataContext holds the item, or the ribbon item
            /// itself; anything else leaves item null and nothing happens.
            /// </summary>
            public void InvokeHelp(object sender)
            {
                Autodesk.Internal.Windows.ToolTip toolTip = sender as Autodesk.Internal.Windows.ToolTip;
                RibbonItem item = null;

                if (toolTip != null)
                    item = toolTip.DataContext as RibbonItem;
                else
                    item = sender as RibbonItem;

                if (item != null)
                {
                    // A tooltip shows the help topic picked by GetHelpId, and nothing is shown
                    // when that topic is empty. Any other sender runs the item through the global
                    // CommandHandler, but only when one is set.
                    if (sender is Autodesk.Internal.Windows.ToolTip)
                    {
                        // tool tip help
                        string helpId = GetHelpId(item);
                        if (!string.IsNullOrEmpty(helpId))
                            ToolTipHelpHandler.ShowHelp(helpId);
                    }
                    else
                    {
                        // context menu help
                        if (ComponentManager.CommandHandler != null)
                            ComponentManager.CommandHandler.Execute(item);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Event handlers are attached per instance, so every ribbon tracks its own visibility,
        /// loading and size changes.
        /// </summary>
        public InvFlowRibbonControl()
        {
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(RibbonControl_IsVisibleChanged);
            Loaded += new RoutedEventHandler(RibbonControl_Loaded);
            SizeChanged += new SizeChangedEventHandler(InvFlowRibbonControl_SizeChanged);
            AddContextMenuHandler(new ContextMenuHandler_DisableAddToQAT());
        }

        /// <summary>
        /// While true, becoming visible does not reflow the tabs and Loaded attaches
        /// property-changed handlers to the tabs; it changes only through FirstTimeFlag.
        /// </summary>
        bool m_bFirstTimeFlag = true;
        /// <summary>
        /// Cleared the first time the ribbon turns visible, so the forced UpdateLayout in the
        /// visibility handler runs only once.
        /// </summary>
        public bool m_bFirstVisible = true;

        /// <summary>
        /// Shared by all ribbons; changing it through UseColorIcons(bool) reloads the button
        /// images.
        /// </summary>
        public static bool s_bUseColorIcons = false;
        public static bool UseColorIcons()
        {
            return s_bUseColorIcons;
        }
        
        /// <summary>
        /// Get ribbon floating state
        /// </summary>
        public static bool UndockRibbon()
        {
            // Reads the cached static dock state set by SetRibbonDockState, not the control's live
            // placement.
            return GetRibbonDockState() == RibbonDockState.Floated;
        }

        static bool s_bShowTabContextMenu = true;
        /// <summary>
        /// Show context help on tab. Current implemention to see the tab command name.
        /// </summary>
        public static bool ShowTabContextMenu()
        {
            return s_bShowTabContextMenu;
        }
        public static void ShowTabContextMenu(bool value)
        {
            s_bShowTabContextMenu = value;
        }

        /// <summary>
        /// Set only by the static constructor from the environment variable.
        /// </summary>
        static bool m_sShowUITestingOptions = false;
        public static bool ShowUITestingOptions
        {
              get { return m_sShowUITestingOptions; }
        }

        /// <summary>
        /// Change ribbon floating state
        /// </summary>
        /// <param name="undock"></param>
        public void UndockRibbon(bool undock)
        {
            // A request is sent only when it differs from the cached state. The cached static
            // state is not changed here; it changes only when SetRibbonDockState is called.
            if (undock != (GetRibbonDockState() == RibbonDockState.Floated))
            {
                RibbonDockState state = undock ? RibbonDockState.Floated : RibbonDockState.Docked;
                InvFlowRibbonUtil.MessageDispatcher.SetRibbonDockState((int)state);
            }
        }

        /// <summary>
        /// Change ribbon icon platte
        /// </summary>
        /// <param name="bUseColorIcons">true = color, false = white</param>
        public static void UseColorIcons(bool bUseColorIcons)
        {
            // No-op when the value is unchanged, so the images are not reloaded for nothing.
            if (bUseColorIcons == s_bUseColorIcons)
                return;
            
            s_bUseColorIcons = bUseColorIcons;

            // Images are reloaded only when a current ribbon exists; otherwise just the flag is
            // stored.
            if (FlowRibbonControl.CurrentRibbon() != null)
            {
                InvFlowRibbonUtil.ReLoadButtonImages();
            }
        }

        /// <summary>
        /// Every ribbon is marked for reflow before this ribbon's tabs are reflowed, and
        /// UpdateLayout then applies the new layout at once.
        /// </summary>
        public void ResetRibbonOrientation()
        {
            SetNeedToReflowAllRibbons();
            this.ReflowTabs();

            this.UpdateLayout();
        }

        public void ResizeRibbon(int width)
        {
        }

        public bool FirstTimeFlag
        {
            set { m_bFirstTimeFlag = value; }
            get { return m_bFirstTimeFlag; }
        }

        /// <summary>
        /// Disabling hides the floating panels that are visible, and enabling shows those same
        /// panels again.
        /// </summary>
        public void OnAppWindowEnable(bool bEnable)
        {
            if (bEnable)
                ReEnableDisabledPanels();
            else
                DisableFloatingPanels();
        }

        /// <summary>
        /// Panels hidden by DisableFloatingPanels; null when none are waiting to be shown again.
        /// </summary>
        Collection<RibbonPanel> m_DisabledPanels;

        void DisableFloatingPanels()
        {
            if (FloatingPanels != null && FloatingPanels.Count > 0)
            {
                if (m_DisabledPanels == null)
                    m_DisabledPanels = new Collection<RibbonPanel>();

                foreach (RibbonPanel rp in FloatingPanels)
                {
                    // Only visible panels are recorded, so panels that were already hidden stay
                    // hidden on re-enable. A second disable call adds nothing new, since the
                    // recorded panels are now invisible.
                    if (rp.IsVisible)
                    {
                        rp.IsVisible = false;
                        m_DisabledPanels.Add(rp);
                    }
                }
            }
        }

        /// <summary>
        /// The list is dropped after the panels are restored, so the next disable starts from an
        /// empty collection.
        /// </summary>
        void ReEnableDisabledPanels()
        {
            if (m_DisabledPanels != null)
            {
                foreach (RibbonPanel rp in m_DisabledPanels)
                {
                    rp.IsVisible = true;
                }
                
                m_DisabledPanels.Clear();
                m_DisabledPanels = null;
            }
        }

        private void RibbonControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != e.NewValue)
            {
                if (IsVisible)
                {
                    // A ribbon that becomes visible is made the current one, and its tabs are
                    // handed to the searcher.
                    SetCurrentRibbon(this);

                    // The RibbonSearcher needs to cache RibbonTab/Panels/Sliceritem as
                    // showing source is used for detection of whether a search candidate
                    // is contained within our system and hence needs a highlight.
                    InvFlowRibbonSearcher.Inst.SetCurrentTabs(Tabs);

                    ResetHeight();
                    
                    // Tabs are reflowed (with argument false) only after FirstTimeFlag has been
                    // cleared, so the first showings skip it.
                    if (!FirstTimeFlag)
                    {
                        ReflowTabs(false);
                    }

                    if (m_bFirstVisible)
                    {
                        m_bFirstVisible = false;
                        UpdateLayout();
                    }
                }
            }
        }

        void RibbonControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each item in the minimize button menu, except separators and null entries, gets its
            // text as its tooltip.
            if (MinimizeButtonSource != null)
            {
                foreach (RibbonItem item in MinimizeButtonSource.Items)
                {
                    if (item != null && !(item is RibbonSeparator))
                        item.ToolTip = item.Text;
                }
            }

            // Tab property-changed handlers are attached only while FirstTimeFlag is set; a later
            // Loaded event after the flag is cleared attaches none.
            if (FirstTimeFlag)
            {
                foreach (RibbonTab tab in Tabs)
                {
                    InvFlowRibbonTab invTab = tab as InvFlowRibbonTab;
                    if (invTab != null)
                    {
                        invTab.AddPropertyChangedHandler();
                    }
                }
            }

        }

        /// <summary>
        /// Contextual tabs are hidden first, then InvControls removes items whose debug-only
        /// visibility would differ between runs.
        /// </summary>
        public void InitLoadedRibbon()
        {
            InitLoadedRibbon_HideContextualTab();

            // To make a conditionally visible item stay consistently visible/invisible
            // unless through VBA script or the Customize dialog for Production use. 
            InvControls.RemoveInconsistentDebugVisibilityItems(this);
        }

        void InitLoadedRibbon_HideContextualTab()
        {
            // All is used only as a loop: the lambda always returns true, so every tab is visited,
            // contextual tabs are hidden and the rest are left unchanged.
            Tabs.All<RibbonTab>(x => { if (x.IsContextualTab) { x.IsVisible = false; }; return true; });
        }
        
        #region Context menu

        /// <summary>
        /// When the event has an item and the dispatcher allows the command property dialog, the
        /// menu is closed and the result of the command diagnostics for that item's Id is returned;
        /// otherwise the base ribbon handles the menu.
        /// </summary>
        protected override bool HostContextMenu(RibbonContextMenuEventArgs e)
        {
            if (e.Item != null && InvFlowRibbonUtil.MessageDispatcher.AllowCommandPropertyDialog())
            {
                if (e.ContextMenu != null)
                    e.ContextMenu.IsOpen = false;

                return InvFlowRibbonUtil.MessageDispatcher.CommandDiagnostics(e.Item.Id);
            }

            return base.HostContextMenu(e);
        }

        #endregion

        /// <summary>
        /// Both the previous and the new size are forwarded so the dispatcher can compare them.
        /// </summary>
        private void InvFlowRibbonControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            InvFlowRibbonUtil.MessageDispatcher.RibbonSizeChanged(e.PreviousSize, e.NewSize);
        }

        // A Handler for Use Color Icons menu click
        private void RibbonMenu_UseColorIcons_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be a MenuItem; the cast throws for anything else. Its IsChecked
            // value is taken as the new colour icon setting.
            MenuItem menuItem = (MenuItem) sender;

            // toggle button status
            bool newStatus = menuItem.IsChecked;

            // actual stat changing code
            UseColorIcons(newStatus);
        }

        /// <summary>
        /// The base appearance handling is replaced by the dispatcher's, and its result is
        /// returned.
        /// </summary>
        public override bool AppearanceChanged(int appearance)
        {
            return InvFlowRibbonUtil.MessageDispatcher.AppearanceChanged(appearance);
        }

        public override bool RecordCIP_RibbonAppearance(int ribbonAppearance)
        {
            // The appearance is the actual Ribbon Appearance which could be different
            // from the InventorUI appearance we pass onto it otherwise in AppearanceChanged.
            return InvFlowRibbonUtil.MessageDispatcher.RecordCIP_RibbonAppearance(ribbonAppearance);
        }

        /// <summary>
        /// Forwards whether the ribbon was truncated to the dispatcher and returns its result.
        /// </summary>
        public bool RecordCIP_RibbonTruncated(bool bRibbonTruncated)
        {
            return InvFlowRibbonUtil.MessageDispatcher.RecordCIP_RibbonTruncated(bRibbonTruncated);
        }

        /// <summary>
        /// Panel hiding is handled by the dispatcher instead of the base class.
        /// </summary>
        public override void TogglePanelVisibility(string panelName, bool hidePanel)
        {
            InvFlowRibbonUtil.MessageDispatcher.TogglePanelVisibility(panelName, hidePanel);
        }

		// Update the collapsed panel custom items in the collapsed custom panel.
		public void UpdateItemsInCustomizedPanel()
		{
			// Every panel of every tab is visited, but only custom panels refresh their items;
			// other panel types are skipped.
			foreach (RibbonTab tab in this.Tabs)
			{
				foreach (RibbonPanel panel in tab.Panels)
				{
					InvFlowRibbonCustomPanel invPanel = panel as InvFlowRibbonCustomPanel;
					if (invPanel != null)
					{
						invPanel.UpdateItems();
					}
				}
			}
		}

        #region Finding items and panels
        /// <summary>
        /// The item's own help topic is the default. For a split button, a non-null Current
        /// overrides it with Current's topic even when that topic is empty. Without a Current, the
        /// first child with a non-empty topic is used. Example: Current null and children with
        /// topics "", "A", "B" gives "A"; if no child has a topic, the button's own topic is kept.
        /// </summary>
        private static string GetHelpId(RibbonItem item)
        {
            // Use the button's help id
            string helpId = item.HelpTopic;

            // For a dropdown type, if the button itself isn't part of
            // the system (ex. pseudo button), we try to use the first 
            // item that is part of the system.
            if (item is RibbonSplitButton)
            {
                RibbonSplitButton splitButton = item as RibbonSplitButton;
                
                // Note that Current may not correspond to one of Items
                // under OnMerge program. Hence we pick Current first and
                // then pick up next user item, whichever comes first.

                RibbonItem current = splitButton.Current;
                if (current != null)
                {
                    helpId = current.HelpTopic;
                }
                else
                {
                    foreach (RibbonItem mergeitem in splitButton.Items)
                    {
                        if (!String.IsNullOrEmpty(mergeitem.HelpTopic))
                        {
                            helpId = mergeitem.HelpTopic;
                            break;
                        }
                    }
                }
            }

            return helpId;
        }

        /// <summary>
        /// Returns the first tab whose Id matches exactly, or null.
        /// </summary>
        public RibbonTab FindRibbonTabById(string strId)
        {
            RibbonTabCollection tabs = this.Tabs;

            foreach (RibbonTab tab in tabs)
            {
                if (tab.Id == strId)
                {
                    return tab;
                }
            }

            return null;   
        }

        /// <summary>
        /// Matches on the panel's Source.Id. strTabId is written only on a hit and is left
        /// unchanged when null is returned.
        /// </summary>
        public RibbonPanel FindRibbonPanelById(string strId, ref string strTabId)
        {
            RibbonTabCollection tabs = this.Tabs;

            foreach (RibbonTab tab in tabs)
            {
                RibbonPanelCollection panels = tab.Panels;

                foreach (RibbonPanel panel in panels)
                {
                    if (panel.Source.Id == strId)
                    {
                        strTabId = tab.Id;
                        return panel;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks at every ribbon from Ribbons() that is an InvFlowRibbonControl, but only at each
        /// tab's customized user panel, so it finds at most one match per tab. The result is an
        /// empty collection, not null, when nothing matches.
        /// </summary>
        public static Collection<RibbonItem> FindAllCustomRibbonItemsByID(string strInternalName)
        {
            Collection<RibbonItem> items = new Collection<RibbonItem>();
            RibbonItem found = null;

            // For each inventor ribbon
            foreach (FlowRibbonControl ribbon in Ribbons())
            {

                if (ribbon != null && ribbon is InvFlowRibbonControl)
                {
                    InvFlowRibbonControl iRibbon = (InvFlowRibbonControl)ribbon;

                    RibbonTabCollection tabs = iRibbon.Tabs;

                    foreach (RibbonTab tab in tabs)
                    {
                        // For each custom panel in the ribbon tab
                        InvFlowRibbonTab invTab = tab as InvFlowRibbonTab;
                        if (invTab != null)
                        {
                            InvFlowRibbonCustomPanel invPanel = invTab.GetCustomizedUserPanel();
                            if (invPanel != null)
                            {
                                if ((found = iRibbon.FindRibbonItemById(strInternalName, invPanel)) != null)
                                    items.Add(found);
                            }
                        }
                    }
                }
            }

            return items;
        }
        
        /// <summary>
        /// Same walk as the custom version but over every panel of every tab, so it finds at most
        /// one item per panel.
        /// </summary>
        public static Collection<RibbonItem> FindAllRibbonItemsByID(string strInternalName)
        {
            Collection<RibbonItem> items = new Collection<RibbonItem>();
            RibbonItem found = null;

            // For each inventor ribbon
            foreach (FlowRibbonControl ribbon in Ribbons())
            {

                if (ribbon != null && ribbon is InvFlowRibbonControl)
                {
                    InvFlowRibbonControl iRibbon = (InvFlowRibbonControl)ribbon;

                    RibbonTabCollection tabs = iRibbon.Tabs;

                    foreach (RibbonTab tab in tabs)
                    {
                        RibbonPanelCollection panels = tab.Panels;

                        // For each panel in the ribbon tab
                        foreach (RibbonPanel panel in panels)
                        {
                            if ((found = iRibbon.FindRibbonItemById(strInternalName, panel)) != null)
                                items.Add(found);
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// With an empty or null strPanelId, every panel of each tab is searched; otherwise only
        /// the panel with that Id in each tab. On a hit both refs are overwritten, strPanelId with
        /// the panel's Source.Id. On a miss both refs are left unchanged and null is returned.
        /// </summary>
        public RibbonItem FindRibbonItemById(string strId, ref string strTabId, ref string strPanelId)
        {
            RibbonItem item = null;
            RibbonTab curTab = null;
            RibbonPanel curPanel = null;
            RibbonTabCollection tabs = this.Tabs;
            RibbonPanelCollection panels;

            foreach (RibbonTab tab in tabs)
            {
                curTab = tab;

                if (strPanelId == null || strPanelId.Length <= 0)
                {
                    // No panel information, search directly
                    // within this tab

                    panels = tab.Panels;

                    foreach (RibbonPanel panel in panels)
                    {
                        curPanel = panel;
                        if ((item = FindRibbonItemById(strId, panel)) != null)
                            break;
                    }
                }
                else
                {
                    // We should look into the given panel only
                    curPanel = tab.FindPanel(strPanelId);
                    if (curPanel != null)
                    {
                        item = FindRibbonItemById(strId, curPanel);
                        if (item != null)
                            break;
                    }
                }

                if (item != null)
                    break;
            }

            if (item != null)
            {
                strTabId = curTab.Id;
                strPanelId = curPanel.Source.Id;

                return item;
            }

            // Not found
            return null;
        }

        /// <summary>
        /// Walks the panel through FlowRibbonPanel's flow item enumerator and returns the first
        /// item whose Id matches exactly.
        /// </summary>
        public RibbonItem FindRibbonItemById(string strId, RibbonPanel panel)
        {
            RibbonItemEnumerator iter = FlowRibbonPanel.GetFlowItemEnumerator(panel);

            foreach (RibbonItem item in iter)
            {
                if (item.Id == strId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search: row panels are searched through their children and their own Id is
        /// never compared, while any other item matches on its Id.
        /// </summary>
        RibbonItem FindRibbonItemById(string strId, RibbonItemCollection items)
        {
            RibbonRowPanel rowPanel;
            RibbonItemCollection sliceItems;

            foreach (RibbonItem item in items)
            {
                // Sometimes the items could be RibbonRowPanel, RibbonRowBreak or
                // RibbonCommentItem, so we need to account for those situations.
                if (item is RibbonRowPanel)
                {
                    rowPanel = (RibbonRowPanel)item;
                    sliceItems = rowPanel.Items;

                    // Recursively find the item in the RowPanel
                    RibbonItem found = FindRibbonItemById(strId, sliceItems);
                    if (found != null)
                        return found;

                    // Note that there should be no UI for row break, and comment
                    // Also do not need to search for Merge item and slideshow item.
                }

                else if (strId == item.Id)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
        #region Popup visible item and its parent handling
        /// <summary>
        /// Static, so one popup-opened flag is shared by all ribbons; it is only stored and
        /// returned here.
        /// </summary>
        static bool s_bHasPopupOpened = false;
        public static void SetPopupOpenedFlag(bool bHasPopupOpened)
        {
            s_bHasPopupOpened = bHasPopupOpened;
        }
        public static bool GetPopupOpenedFlag()
        {
            return s_bHasPopupOpened;
        }
        #endregion
        /// <summary>
        /// Exact title match, first tab wins, null when none matches.
        /// </summary>
        public RibbonTab GetRibbonTabByTitle(string tabTitle)
        {
            foreach (RibbonTab tab in Tabs)
            {
                if (tab.Title == tabTitle)
                {
                    return tab;
                }
            }

            return null;
        }

        /// <summary>
        /// The tab is found by Id with FindTab, then the panel by its Source.Title; null if either
        /// is missing.
        /// </summary>
        public RibbonPanel GetRibbonPanelByTitle(string tabId, string panelTitle)
        {
            RibbonTab tab = FindTab(tabId);

            if (tab != null)
            {
                foreach (RibbonPanel panel in tab.Panels)
                {
                    if (panel.Source.Title == panelTitle)
                    {
                        return panel;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as the title lookup but compares the panel's Source.Id.
        /// </summary>
        public RibbonPanel GetRibbonPanelById(string tabId, string panelId)
        {
            RibbonTab tab = FindTab(tabId);

            if (tab != null)
            {
                foreach (RibbonPanel panel in tab.Panels)
                {
                    if (panel.Source.Id == panelId)
                    {
                        return panel;
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Saves the current ribbon state as a string before clean screen mode; the state is not
        /// restored here, and leaving clean screen mode only discards it.
        /// </summary>
        public void EnterCleanScreen()
        {
            m_nonCleanScreenState = SaveState();
        }

        public void LeaveCleanScreen()
        {
            m_nonCleanScreenState = null;
        }

        /// <summary>
        /// Null outside clean screen mode; holds the string from SaveState between EnterCleanScreen
        /// and LeaveCleanScreen.
        /// </summary>
        private string m_nonCleanScreenState = null;
        public string NonCleanScreenState
        {
            get { return m_nonCleanScreenState; }
        }
    
        // Ribbon orientation etc
        static RibbonDockPosition s_RibbonOrientationPosition;
        /// <summary>
        /// Static cached dock position and state; they change only through the setters below, and
        /// UndockRibbon reads the state.
        /// </summary>
        static RibbonDockState s_RibbonOrientationDockState;

        public static void SetRibbonDockPosition(RibbonDockPosition value)
        {
            s_RibbonOrientationPosition = value;
        }

        public static void SetRibbonDockState(RibbonDockState value)
        {
            s_RibbonOrientationDockState = value;
        }

        public static RibbonDockPosition GetRibbonDockPosition()
        {
            return s_RibbonOrientationPosition;
        }

        public static RibbonDockState GetRibbonDockState()
        {
            return s_RibbonOrientationDockState;
        }
    }
}
