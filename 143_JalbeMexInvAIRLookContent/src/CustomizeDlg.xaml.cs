/*
 * Backs a WPF page, hosted as a child of a native window through an HwndSource, where the user
 * builds a custom panel of commands for each ribbon tab. The constructor fills shared XAML
 * resources: filter names, customizable tabs, and a pool of available commands gathered from
 * ribbon panels, macros and the application menu. The pool is InvCommandsData, and the selected
 * tab's list is CustomizeCommandData. On a tab switch, the old tab's list is saved into the
 * m_cacheImported list and the new tab's list is loaded from it, or from the tab's existing custom
 * panel. Static entry points, matched by parent window handle, apply that cache to the ribbon,
 * import it from XML or export every ribbon's state to XML.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;

using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Util;
using JalbeMex.InvAIRLookResources.PersistCache;
using JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost;
using JalbeMex.InvAIRLookContent.AppMenu;
using JalbeMex.InvAIRLookContent.macro;

#endregion

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Interaction logic for CustomizeDlg.xaml
    /// </summary>
    public partial class RibbonCustomizeDlg : Page
    {
        /// <summary>
        /// Largest number of non-separator commands one tab's custom panel may hold.
        /// CacheUserCommands stops writing entries at this count, and
        /// CustomPanel_ExceedMaxItemsPrompt warns the user when the list is longer.
        /// </summary>
        const Int32 m_nCustomPanelMaxItemCount = 75;

        /// <summary>
        /// HwndSourceHook answers this Win32 message with DLGC_WANTALLKEYS, so the native dialog
        /// hands every key, including Tab, Enter and arrows, to the hosted page instead of using
        /// them for its own navigation.
        /// </summary>
        const int WM_GETDLGCODE = 0x0087;
        const int DLGC_WANTALLKEYS = 0x0004;
        /// <summary>
        /// Window styles for the HwndSource made in CreateCustomizationPage: a visible child of the
        /// parent window that clips its sibling windows.
        /// </summary>
        const int WS_CHILD = 0x40000000;
        const int WS_VISIBLE = 0x10000000;
        const int WS_CLIPSIBLINGS = 0x04000000;

        /// <summary>
        /// a custom set cache that can be imported over.
        /// this list is in a form of cache that will be write out as xml
        /// </summary>
        private List<CacheBase> m_cacheImported = null;

        /// <summary>
        /// whether or not this is a customization over an import.
        /// </summary>
        private Boolean m_bImported = false;

        /// <summary>
        /// Order matters here: the tab list must exist before InitialSelectTabToWorkon looks up the
        /// target tab in it, and the pool must be filled before it is sorted. A null targetTab
        /// means the active tab of the active ribbon.
        /// </summary>
        public RibbonCustomizeDlg(Autodesk.Windows.RibbonTab targetTab)
        {
            InitializeComponent();

            // The size given in XAML becomes the smallest size the page may shrink to.
            MinWidth = Width;
            MinHeight = Height;

            string fontName = "";
            int fontSize = 0;
            // The host supplies the font in points. Converting to WPF device-independent pixels
            // multiplies by 96/72, so a 9 point font becomes 12 units.
            ContentUtil.RibbonMessageHandler.DefaultFontSettings(out fontName, out fontSize);
            FontFamily = new FontFamily(fontName);
            // points to device independent pixels
            FontSize = fontSize * (96.0 / 72.0);

            PopulateFilters();
            PopulateRibbonTabItems();
            PopulateMacros();
            PopulateAppMenuItems();

            InitialSelectTabToWorkon(targetTab);

            // One separator stays in the pool so the user can pick it. AddSelectedToUserCommands
            // inserts a fresh separator each time, so this instance is never moved out.
            // SortCommands lists it first.
            InvCommandsData.Add(InvCommand.CreateSeparator());

            // sort the commands when a column header is clicked
            m_CommandsListView.AddHandler(Button.ClickEvent, new RoutedEventHandler(OnCommandHeaderClick));
            SortCommands();

            // The user list is still empty at this point, so both move buttons end up disabled.
            UpdateMoveButtonUI();

            // Population may have marked tabs dirty. Setting false clears every tab's flag and
            // tells the host there are no changes. m_CustomizationWndParent is still IntPtr.Zero
            // here, because CreateCustomizationPage sets it only after the constructor returns.
            IsDirty = false;
        }

        #region "member variables:"
        /// <summary>
        /// The pool of commands the user can pick from, defined as a XAML resource. FindResource
        /// throws when the key is missing, so every getter here relies on the page's XAML declaring
        /// these keys.
        /// </summary>
        public InvCommands InvCommandsData
        {
            get
            {
                return (InvCommands)FindResource("m_InvCommands");
            }
        }

        /// <summary>
        /// The ordered command list being built for the selected tab. Separators in it are separate
        /// instances, while other entries are the same objects that sit in InvCommandsData.
        /// </summary>
        public InvCommands CustomizeCommandData
        {
            get
            {
                return (InvCommands)FindResource("m_CustomizedCommands");
            }
        }
        /// <summary>
        /// Entries of the filter combo. PopulateFilters replaces its placeholder entries with one
        /// entry per ribbon tab.
        /// </summary>
        public CommandFilters CommandFiltersData
        {
            get
            {
                return (CommandFilters)FindResource("m_CommandFilters");
            }
        }
        /// <summary>
        /// One RibbonTabItem per customizable tab of every ribbon, used as the source of the tab
        /// combo.
        /// </summary>
        public RibbonTabItems RibbonTabItemsData
        {
            get
            {
                return (RibbonTabItems)FindResource("m_RibbonTabItems");
            }
        }
        /// <summary>
        /// Null when the tab combo has no selection.
        /// </summary>
        public RibbonTabItem ActiveRibbonTabItem
        {
            get
            {
                return m_TabFilterCombo.SelectedItem as RibbonTabItem;
            }
        }
        #endregion

        #region "Startup"
        /// <summary>
        /// Registered with a default of false. Bindings and other callers that use SetValue
        /// directly skip the CLR setter below, so they neither update tab flags nor notify the
        /// host.
        /// </summary>
        public static readonly DependencyProperty IsDirtyProperty =
            DependencyProperty.Register("IsDirty", typeof(bool), typeof(RibbonCustomizeDlg), new FrameworkPropertyMetadata(false));
        public bool IsDirty
        {
            get { return (bool)GetValue(IsDirtyProperty); }
            set
            {
                SetValue(IsDirtyProperty, value);

                // True marks only the selected tab, so later steps can tell which tabs were
                // touched. False clears the flag on every tab, because it signals that all pending
                // changes were applied or discarded.
                if (value)
                {
                    if (ActiveRibbonTabItem != null)
                        ActiveRibbonTabItem.IsDirty = true;
                }
                else
                {
                    // All is used only as a loop here. The lambda always returns true, so every
                    // tab item is visited.
                    RibbonTabItemsData.All(x =>
                        {
                            x.IsDirty = false;
                            return true;
                        });
                }

                // Lets the host window enable or disable its own apply state. The call is made on
                // every set, even when the value did not change.
                ContentUtil.RibbonMessageHandler.CustomizationSetDirty(m_CustomizationWndParent, value); // notify IInventorCustomDoc a change was made
            }
        }
        #endregion
        #region "Filters"

        /// <summary>
        /// Removes the "current tabs" and "all tabs" placeholder filters, then inserts real filters
        /// in their places. nNumberofEnvAlwaysInBegin is the index where current-ribbon tab filters
        /// go, and nIndex is where the per-ribbon tab filters go. Example: [All Commands, Current,
        /// AllTabs] gives a begin count of 1 and nIndex 2 at AllTabs. Both placeholders are
        /// removed, leaving [All Commands], and nIndex is clamped to 1. Current-tab filters are
        /// then inserted from index 1, and each insert also raises nIndex, so the per-ribbon
        /// filters follow them.
        /// </summary>
        private void PopulateFilters()
        {
            int nNumberofEnvAlwaysInBegin = 0;
            int nIndex = 0;

            string envAlwaysInFilter = (string)FindResource("CustomizeFilter_CurrentTabs");
            string allTabsFilter = (string)FindResource("CustomizeFilter_AllTabs");
            string tabSuffix = (string)FindResource("CustomizeFilter_TabSuffix");

            Boolean bRecentFileFilterPassed = false;
            var clone = CommandFiltersData;

            // LT builds drop the macros filter before the placeholders are located, so the indexes
            // counted below already exclude it.
            if (JalbeMex.InvAIRLookResources.InvFlowRibbonUtil.IsLT())
            {
                this.RemoveMacrosForLT(clone);
            }

            foreach (CommandFilter filter in clone)
            {
                if (filter.FilterName == envAlwaysInFilter)
                    bRecentFileFilterPassed = true;

                // Filters met before the "current tabs" placeholder are counted. That count is
                // both the placeholder's index and the place where current-tab filters are
                // inserted later.
                if (!bRecentFileFilterPassed)
                    nNumberofEnvAlwaysInBegin++;
                else if (filter.FilterName == allTabsFilter)
                {
                    // The placeholder filters are removed; the tab filters are inserted in their place.
                    clone.RemoveAt(nIndex);
                    // Removing the later entry first keeps the earlier index valid. The loop
                    // breaks right after, so enumeration never resumes over the changed
                    // collection.
                    clone.RemoveAt(nNumberofEnvAlwaysInBegin);

                    // This clamps nIndex to the new count, so the insert position never runs past
                    // the end of the list.
                    if (nIndex < clone.Count)
                        break;

                    nIndex = clone.Count;
                    break;
                }

                nIndex++;
            }

            //
            // add the current ribbon's tabs at the beginning, and the tabs of all ribbons.
            //
            Autodesk.Ribbon.FlowRibbon.FlowRibbonControl currentRibbon = Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.CurrentRibbon();
            // The skip rules below must agree with PopulateRibbonTabItems, except for the
            // construction-tab check, which is made only here.
            foreach (Autodesk.Ribbon.FlowRibbon.FlowRibbonControl ribbon in Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.Ribbons())
            {
                Boolean isCurrentRibbon = currentRibbon != null && currentRibbon == ribbon;
                // Per-ribbon filters are named "<ribbon> | <tab title> <suffix>", so tabs with the
                // same title in different ribbons stay apart.
                String strRibbonName = ribbon.VisibleName + " | ";

                foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
                {
                    // global tab may not be available for customization
                    GlobalTabItem tabGlobalTabItem = GlobalTabManager.FindTab(tab.Id);
                    if (tabGlobalTabItem != null && !tabGlobalTabItem.CanCustomize)
                        continue;

                    // flow ribbon tab may not be available for customization
                    Autodesk.Ribbon.FlowRibbon.FlowRibbonTab tabFlowRibbonTab = tab as Autodesk.Ribbon.FlowRibbon.FlowRibbonTab;
                    if (tabFlowRibbonTab != null && !tabFlowRibbonTab.HasAvailablePanels)
                        continue;

                    // The construction tab gets no filter and no commands unless the host reports
                    // that environment as enabled.
                    if (tab.Id.Contains("id_TabConstruction") &&
                        !JalbeMex.InvAIRLookResources.InvFlowRibbonUtil.GetConstructionEnvironmentEnabledFlag())
                    {
                        continue;
                    }

                    if (!TabIsAvailable(tab))
                        continue;

                    // An empty string means the tab is not on the current ribbon.
                    // AddRibbonCommands then adds no current-tab group.
                    String strCurrentTabFilter = "";

                    //
                    // add current tab commands first
                    //
                    if (isCurrentRibbon)
                    {
                        // Tabs of the current ribbon also get a short "<title> <suffix>" filter,
                        // placed in the leading block with id "CF_Current_<tabId>".
                        strCurrentTabFilter = tab.Title + " " + tabSuffix;

                        CommandFilter envFilter = new CommandFilter(strCurrentTabFilter, "CF_Current_" + tab.Id);
                        CommandFiltersData.Insert(nNumberofEnvAlwaysInBegin++, envFilter);

                        // The leading block grew by one entry, so the per-ribbon insert position
                        // moves down with it.
                        nIndex++;
                    }

                    //
                    // add all tab commands
                    //
                    String tabFilter = strRibbonName + tab.Title + " " + tabSuffix;
                    CommandFilter filter = new CommandFilter(tabFilter, "CF_" + ribbon.Id + "_" + tab.Id);
                    // Each per-ribbon filter gets the id "CF_<ribbonId>_<tabId>" and goes after
                    // the ones inserted before it, which keeps ribbon and tab order.
                    CommandFiltersData.Insert(nIndex++, filter);

                    // populate tab commands
                    FillAllTabCommands(tab, tabFilter, strCurrentTabFilter);
                }
            }
        }

        /// <summary>
        /// Builds the tab combo's items. The availability checks match PopulateFilters, but merged
        /// contextual tabs are left out here as well.
        /// </summary>
        private void PopulateRibbonTabItems()
        {
            foreach (Autodesk.Ribbon.FlowRibbon.FlowRibbonControl ribbon in Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.Ribbons())
            {
                foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
                {
                    // global tab may not be available for customization
                    GlobalTabItem tabGlobalTabItem = GlobalTabManager.FindTab(tab.Id);
                    if (tabGlobalTabItem != null && !tabGlobalTabItem.CanCustomize)
                        continue;

                    // flow ribbon tab may not be available for customization
                    Autodesk.Ribbon.FlowRibbon.FlowRibbonTab tabFlowRibbonTab = tab as Autodesk.Ribbon.FlowRibbon.FlowRibbonTab;
                    if (tabFlowRibbonTab != null && !tabFlowRibbonTab.HasAvailablePanels)
                        continue;

                    // Merged contextual tabs still contribute commands through PopulateFilters,
                    // but they cannot be chosen as a target tab.
                    if (TabIsAvailable(tab) && !tab.IsMergedContextualTab)
                    {
                        RibbonTabItemsData.Add(new RibbonTabItem(ribbon, tab));
                    }
                }
            }
        }

        /// <summary>
        /// The lookup goes through RibbonTabItemsData, so a tab that was left out of that list
        /// leaves the combo's selection unchanged.
        /// </summary>
        private void InitialSelectTabToWorkon(Autodesk.Windows.RibbonTab tab)
        {
            if (tab == null)
                tab = (CommonPage.Instance.ActiveRibbon as Autodesk.Windows.RibbonControl).ActiveTab;

            // A null result, for example for an excluded or merged contextual tab, leaves the
            // combo without a new selection.
            RibbonTabItem tab2Select = RibbonTabItemsData.FindTab(tab);

            if (tab2Select != null)
                m_TabFilterCombo.SelectedItem = tab2Select;
        }
        /// <summary>
        /// Adds every macro the host reports to the pool under the macros filter. The host returns
        /// four parallel arrays, and the same index in each describes one macro.
        /// </summary>
        private void PopulateMacros()
        {
            string envFilter = (string)FindResource("CustomizeFilter_Macros");
            string[] strNames = new string[] { };
            string[] strIds = new string[] { };
            InvIntPtr[] iconHandles = new InvIntPtr[] { };
            InvIntPtr[] largeIconHandles = new InvIntPtr[] { };

            // The out parameters replace the empty arrays set above. Every array must be at least
            // as long as strNames, or the indexing in the loop throws.
            ContentUtil.RibbonMessageHandler.AvailableMacros(out strNames, out strIds, out iconHandles, out largeIconHandles);

            int len = strNames.Length;
            for (int indx = 0; indx < len; ++indx)
            {
                Autodesk.Windows.RibbonItem btn = new Autodesk.Windows.RibbonItem();
                btn.Id = strIds[indx];
                btn.Text = strNames[indx];

                // Both images are built from the icon handles first. Each handle wrapper is then
                // disposed, one pair per macro.
                btn.Image = JalbeMex.InvAIRLookResources.Util.InvUtil.GetBitmapSourceFromHIcon(iconHandles[indx].Pointer);
                btn.LargeImage = JalbeMex.InvAIRLookResources.Util.InvUtil.GetBitmapSourceFromHIcon(largeIconHandles[indx].Pointer);
                iconHandles[indx].Dispose();
                largeIconHandles[indx].Dispose();

                JalbeMex.InvAIRLookResources.InvFlowRibbonUtil.InitializeButton(btn, /*bDrawEditIcon*/false);

                // Macros have no panel of their own, so a NoneItemHost named after the macro text
                // is attached.
                AddItemToInvCommands(btn, envFilter, new NoneItemHost(btn.Text));
            }
        }
        /// <summary>
        /// Adds application menu commands to the pool. A menu entry that has sub-items contributes
        /// only its available sub-items and never itself. A leaf entry is added when AppFileBrowser
        /// accepts it.
        /// </summary>
        private void PopulateAppMenuItems()
        {
            string appMenuFilter = (string)FindResource("CustomizeFilter_ApplicationMenu");
            Autodesk.Windows.ApplicationMenu appMenu = Autodesk.Windows.ComponentManager.ApplicationMenu;

            foreach (Autodesk.Windows.RibbonItem item in appMenu.MenuContent.Items)
            {
                // ItemIsAvailable also drops separators at this level. Sub-items are checked only
                // for their type and by AppFileBrowser.
                if (item is Autodesk.Windows.ApplicationMenuItem && ItemIsAvailable(item))
                {
                    Autodesk.Windows.ApplicationMenuItem basicMenu = item as Autodesk.Windows.ApplicationMenuItem;

                    // submenu handling as necessary
                    if (basicMenu != null)
                    {
                        if (basicMenu.HasItems)
                        {
                            foreach (Autodesk.Windows.RibbonItem subitem in basicMenu.Items)
                            {
                                if (subitem is Autodesk.Windows.ApplicationMenuItem
                                    && AppFileBrowser.AppMenuItemIsAvailable((Autodesk.Windows.ApplicationMenuItem)subitem))
                                {
                                    this.AddItemToInvCommands(subitem, appMenuFilter, new AppMenuItemHost());
                                }
                            }
                        }
                        else
                        {
                            if (AppFileBrowser.AppMenuItemIsAvailable(basicMenu))
                                this.AddItemToInvCommands(item, appMenuFilter, new AppMenuItemHost());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Finds the first filter whose name equals the macros filter text and removes it. The
        /// break ends enumeration right after the removal.
        /// </summary>
        private void RemoveMacrosForLT(CommandFilters Filters)
        {
            // LT has no macros filter
            //
            if (JalbeMex.InvAIRLookResources.InvFlowRibbonUtil.IsLT())
            {
                String strMacroFilter = (String)FindResource("CustomizeFilter_Macros");
                foreach (CommandFilter Filter in Filters)
                {
                    if (Filter.FilterName == strMacroFilter)
                    {
                        Filters.Remove(Filter);
                        break;
                    }
                }
            }
        }

        // return the AIRLook tab
        private JalbeMex.InvAIRLookResources.InvFlowRibbonTab FindTab(RibbonTabItem item)
        {
            // Returns null when the ribbon id is unknown, when the tab is missing, or when the tab
            // is not an InvFlowRibbonTab. Callers treat null as having nothing to apply.
            Autodesk.Ribbon.FlowRibbon.FlowRibbonControl ribbon =
                Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.GetRibbonById(item.RibbonId);
            if (ribbon == null)
                return null;

            return ribbon.FindTab(item.TabId) as JalbeMex.InvAIRLookResources.InvFlowRibbonTab;
        }
        /// <summary>
        /// Used for macros and menu items. It does no duplicate check, unlike AddRibbonCommands,
        /// and builds a tooltip from the filter and display text for anything that is not a
        /// separator.
        /// </summary>
        private void AddItemToInvCommands(Autodesk.Windows.RibbonItem Item, string strFilter, InvFlowRibbonItemHostBase host)
        {
            InvCommand item = new InvCommand(Item, strFilter, host);

            if (!item.IsSeparator)
                item.AddToolTip(strFilter, item.DisplayText);

            InvCommandsData.Add(item);
        }


        /// <summary>
        /// Separators are never offered as commands. Every other item is judged by
        /// InvControls.GetItemAvailable.
        /// </summary>
        private bool ItemIsAvailable(Autodesk.Windows.RibbonItem Item)
        {
            // Filter Ribbon Separators
            if (Item is Autodesk.Windows.RibbonSeparator)
                return false;

            return JalbeMex.InvAIRLookResources.InvControls.GetItemAvailable(Item);
        }

        /// <summary>
        /// Only the two Vault tab ids depend on visibility: a hidden "id_TabVault" gives false, and
        /// any other tab gives true whether shown or not.
        /// </summary>
        private Boolean TabIsAvailable(Autodesk.Windows.RibbonTab tab)
        {
            // Vault tabs are only available when visible
            return ((tab.Id != "id_TabVault") && (tab.Id != "id_TabVault_Upgrade")) || (tab.IsVisible);
        }

        // populate user tab commands
        private void FillAllTabCommands(Autodesk.Windows.RibbonTab Tab, string strAllTabFilter, string strCurrentTabFilter)
        {
            // Custom panels are skipped so the user's own panels are not offered back as sources.
            // The slideout flag starts false for each panel and is shared, through ref, with all
            // nested calls for that panel.
            foreach (Autodesk.Windows.RibbonPanel Panel in Tab.Panels)
            {
                if (Panel is JalbeMex.InvAIRLookResources.InvFlowRibbonCustomPanel)
                    continue;

                Boolean bSlideoutBegan = false;
                AddRibbonCommands(Panel.Source.Items, Tab, Panel, strAllTabFilter, strCurrentTabFilter, ref bSlideoutBegan);
            }
        }
        /// <summary>
        /// Walks one item collection, recursing into child collections, and adds each named or
        /// imaged item to the pool. Each entry is tagged with the per-ribbon tab filter, the
        /// current-tab filter when given, and the flyout and slideout filters where they apply. A
        /// command already in the pool only gets the new groups merged into it.
        /// </summary>
        private void AddRibbonCommands(Autodesk.Windows.RibbonItemCollection Items, Autodesk.Windows.RibbonTab Tab, Autodesk.Windows.RibbonPanel Panel,
            string strAllTabFilter, string strCurrentTabFilter, ref Boolean bSlideoutBegan)
        {
            //
            // add special band Id, and filters.
            //
            String strSpecialPanelFilter = (String)FindResource("CustomizeFilter_CommandsInFlyout");
            String strSpecialBandFilter = (String)FindResource("CustomizeFilter_CommandsInSlideouts");
            // Shorthand for the pool. Each new item is compared below against every command added
            // so far.
            var cmds = InvCommandsData;

            foreach (Autodesk.Windows.RibbonItem Item in Items)
            {
                if (ItemIsAvailable(Item))
                {
                    if (Item is Autodesk.Windows.RibbonPanelBreak)
                    {
                        // A panel break marks the start of the slideout. Every item after it in
                        // this panel, including items in nested collections visited later, is
                        // tagged with the slideout filter.
                        bSlideoutBegan = true;
                    }

                    //Get the child items of the item if it has any
                    Autodesk.Windows.RibbonItemCollection itemChildItems = JalbeMex.InvAIRLookResources.InvChildItems.GetChildItems(Item);
                    // Containers are not offered as commands. Only their children are added, at
                    // any depth.
                    if (itemChildItems != null)
                    {
                        //Add the child items as if they were any other item. This will allow for support of an unlimited
                        //number of levels of child items   
                        AddRibbonCommands(itemChildItems, Tab, Panel, strAllTabFilter, strCurrentTabFilter, ref bSlideoutBegan);
                        continue;
                    }

                    // Items with neither a name nor an image could not be shown in the list, so
                    // they are skipped.
                    if (null == Item.Name && null == Item.Image)
                        continue;

                    // The new command starts in the per-ribbon tab's group and is tied to its
                    // source panel through a PanelItemHost.
                    InvCommand item = new InvCommand(Item, strAllTabFilter, new PanelItemHost(Panel));

                    if (strCurrentTabFilter != "")
                        item.CommandGroups.Add(strCurrentTabFilter);

                    if (Item is JalbeMex.InvAIRLookResources.InvFlowRibbonCommandItem && ((JalbeMex.InvAIRLookResources.InvFlowRibbonCommandItem)Item).FlyoutItem)
                        item.CommandGroups.Add(strSpecialPanelFilter);

                    if (bSlideoutBegan)
                        item.CommandGroups.Add(strSpecialBandFilter);

                    // Only add if not already in the list, add filters to previous item
                    bool bAdd = true;
                    InvCommand matchingCommand = null;
                    foreach (InvCommand cmd in cmds)
                    {
                        // Matching goes by InvCommand.Equals, so the same command reached from
                        // several tabs or panels becomes one pool entry carrying every tab's
                        // groups.
                        if (cmd.Equals(item))
                        {
                            matchingCommand = cmd;
                            bAdd = false;
                            break;
                        }
                    }

                    // On a match, the new entry is discarded. Its groups are copied into the kept
                    // entry, skipping any group it already has.
                    if (bAdd)
                        cmds.Add(item);
                    else
                    {
                        foreach (string str in item.CommandGroups)
                        {
                            if (!matchingCommand.CommandGroups.Contains(str))
                                matchingCommand.CommandGroups.Add(str);
                        }
                        // The per-ribbon group is added to the kept entry whether or not it is
                        // already there.
                        matchingCommand.CommandGroups.Add(strAllTabFilter);
                    }

                    // There is nothing else to do if this item is a breakline
                    if (item.IsSeparator)
                        return;

                    // The tooltip goes on whichever instance stays in the pool and records the tab
                    // filter with the panel title.
                    if (matchingCommand != null)
                        matchingCommand.AddToolTip(strAllTabFilter, Panel.Source.Title, item.DisplayText);
                    else
                        item.AddToolTip(strAllTabFilter, Panel.Source.Title, item.DisplayText);
                }
            }
        }

        /// <summary>
        /// Only one hosted page exists at a time. These statics hold it for the static entry
        /// points, and the parent handle stored on the instance decides which calls it answers.
        /// </summary>
        static System.Windows.Interop.HwndSource s_CustomizationHwndSource = null;
        static RibbonCustomizeDlg s_CustomizationInstance = null;
        IntPtr m_CustomizationWndParent = IntPtr.Zero;

        /// <summary>
        /// Static hook that is added to the HwndSource before the page is attached and removed when
        /// the page is destroyed.
        /// </summary>
        static IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_GETDLGCODE)
            {
                handled = true;
                return new IntPtr(DLGC_WANTALLKEYS);
            }
            handled = false;
            return IntPtr.Zero;
        }

        /// <summary>
        /// Makes the child HwndSource under the host window, adds the key hook, builds the page and
        /// attaches it as the root visual. The constructor does all population, so the data is
        /// ready before the page is shown. sizeDPI is used directly as the page's WPF width and
        /// height.
        /// </summary>
        public static void CreateCustomizationPage(IntPtr hWndParent, /*DPI*/System.Windows.Size sizeDPI, Autodesk.Windows.RibbonTab targetTab)
        {
            s_CustomizationHwndSource = new System.Windows.Interop.HwndSource(new System.Windows.Interop.HwndSourceParameters("Customization")
            {
                ParentWindow = hWndParent,
                WindowStyle = WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS
            });
            s_CustomizationHwndSource.AddHook(HwndSourceHook);
            s_CustomizationInstance = new RibbonCustomizeDlg(targetTab);
            // Stored after construction. From here on, IsDirty changes reach the host for this
            // window, and the static calls below compare against this handle.
            s_CustomizationInstance.m_CustomizationWndParent = hWndParent;
            s_CustomizationInstance.Width = sizeDPI.Width;
            s_CustomizationInstance.Height = sizeDPI.Height;
            s_CustomizationHwndSource.RootVisual = s_CustomizationInstance;
        }

        /// <summary>
        /// Removes the hook and drops both static references. The handle argument is not compared,
        /// so any call clears the current page.
        /// </summary>
        public static void DestroyCustomizationPage(IntPtr hWndParent)
        {
            if (s_CustomizationHwndSource != null)
            {
                s_CustomizationHwndSource.RemoveHook(HwndSourceHook);
                s_CustomizationHwndSource = null;
            }

            s_CustomizationInstance = null;
        }

        /// <summary>
        /// Applies only when the page belongs to the given parent window. DoApply then does nothing
        /// if there are no changes.
        /// </summary>
        public static void CustomizationApply(IntPtr hWndParent)
        {
            if (null != s_CustomizationInstance 
                && s_CustomizationInstance.m_CustomizationWndParent == hWndParent)
            {
                s_CustomizationInstance.DoApply();
            }
        }

        public static void CustomizationCancel(IntPtr hWndParent)
        {
        }

        /// <summary>
        /// Short-circuit order means false comes back when there is no page, when the parent
        /// differs, or when the XML could not be imported.
        /// </summary>
        public static Boolean CustomizationImport(IntPtr hWndParent, String xmlString)
        {
            return null != s_CustomizationInstance 
                && s_CustomizationInstance.m_CustomizationWndParent == hWndParent
                && s_CustomizationInstance.ImportFromXmlString(xmlString);
        }

        /// <summary>
        /// An empty string means either that no page matches this parent or that the export failed.
        /// </summary>
        public static String CustomizationExport(IntPtr hWndParent)
        {
            if (null != s_CustomizationInstance
                && s_CustomizationInstance.m_CustomizationWndParent == hWndParent)
            {
                return s_CustomizationInstance.ExportToXmlString();
            }

            return "";
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Help is always enabled.
        /// </summary>
        private void HelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        /// <summary>
        /// Hands help to the host by its command name.
        /// </summary>
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            ContentUtil.RibbonMessageHandler.ExecuteCommand("AppRibbonCustomizeDialogCmd");
        }

        /// <summary>
        /// Records each tab's visibility by id. Dictionary.Add throws on a duplicate or null id, so
        /// the caller passes a new, empty dictionary.
        /// </summary>
        private void CacheRibbonTabsVisibility(
            InvAIRLookResources.InvFlowRibbonControl ribbon, ref Dictionary<string, bool> tabsVisibility)
        {
            if (ribbon != null)
            {
                foreach (Autodesk.Windows.RibbonTab t in ribbon.Tabs)
                    tabsVisibility.Add(t.Id, t.IsVisible);
            }
        }

        /// <summary>
        /// Tabs with a null id, or with no recorded value, keep their current visibility.
        /// </summary>
        private void RestoreRibbonTabsVisibility(
            InvAIRLookResources.InvFlowRibbonControl ribbon, Dictionary<string, bool> tabsVisibility)
        {
            if (ribbon != null)
            {
                bool vis = false;
                foreach (Autodesk.Windows.RibbonTab t in ribbon.Tabs)
                {
                    if (t.Id != null && tabsVisibility.TryGetValue(t.Id, out vis))
                        t.IsVisible = vis;
                }
            }
        }

        /// <summary>
        /// Parses the XML into a new cache list through the persist manager and rebuilds the page
        /// from it. A parse that reports failure, or any exception, gives false and leaves the page
        /// as it was.
        /// </summary>
        private Boolean ImportFromXmlString(String xmlString)
        {
            try
            {
                // user import from xml string directly
                var cachesImported = new List<CacheBase>();
                var persistMgr = InvAIRLookResources.InvRibbonPersistMgr.GetRibbonPersistMgr();
                if (persistMgr.CacheRibbonCustomizationFromXmlString(xmlString, ref cachesImported))
                {
                    return ImportFromCache(cachesImported);
                }
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        // build the UI with newly imported caches
        private Boolean ImportFromCache(List<CacheBase> importTemp)
        {
            // Setting m_bImported sends the next DoApply down the import path. The whole cache is
            // replaced, so per-tab edits cached earlier in this session are dropped.
            m_bImported = true;
            m_cacheImported = importTemp;

            // the current tab is the only one to fill. The rest will be filled and
            // applied in 1 go from the data cached to data structures 
            FillUserCommandsListBoxWithCache(ActiveRibbonTabItem);
            UpdateMoveButtonUI();
            // The pool's visibility depends on the user list, so it is filtered again.
            FilterData();

            // Marks the selected tab dirty and tells the host there are unapplied changes.
            IsDirty = true;
            return true;
        }

        // export the ribbon customization: read data from UI, write back the
        // customizations, and generate the xml string 
        private String ExportToXmlString()
        {
            // make sure the current tab gets cached to the latest state
            RibbonTabItem itemCurrent = m_TabFilterCombo.SelectedItem as RibbonTabItem;
            // The selected tab's edits live only in CustomizeCommandData until they are cached, so
            // they are saved first.
            if (itemCurrent != null && itemCurrent.IsDirty)
                CacheUserCommands(itemCurrent);

            foreach (RibbonTabItem item in RibbonTabItemsData)
            {
                // Entries for tabs not marked dirty are removed from the cache, so only tabs
                // edited in this session carry cached panels into SaveRibbonCustomization.
                if (!item.IsDirty)
                {
                    // it's in the cache, but not touched, remove its custom panel
                    var cacheCustomPanel = FindCustomPanelCache(item.RibbonId);
                    if (cacheCustomPanel != null)
                    {
                        cacheCustomPanel.RemoveCustomPanel(item.TabId);
                    }
                }
            }

            // Builds one XML document for every ribbon: first the host application's version,
            // then, for each ribbon, its quick access toolbar state and its customization merged
            // with the cache. Any exception returns an empty string.
            try
            {
                //quick access toolbar
                QATUtil.SaveCurrentQATStates();

                String version = "";
                ContentUtil.RibbonMessageHandler.GetInventorVersion(ref version);

                var persistMgr = InvAIRLookResources.InvRibbonPersistMgr.GetRibbonPersistMgr();
                persistMgr.CreateXmlDocument(version);
                foreach (Autodesk.Ribbon.FlowRibbon.FlowRibbonControl r in
                    Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.Ribbons())
                {
                    var ribbon = r as InvAIRLookResources.InvFlowRibbonControl;

                    //quick access toolbar
                    var qat = QATUtil.GetQatSource(ribbon.Id);
                    persistMgr.SaveQATState(qat, ribbon.Id, QATUtil.QATPersistentSource);

                    persistMgr.SaveRibbonCustomization(ribbon, qat, m_cacheImported);
                }

                // The document is turned into a string before DestroyXmlDocument releases it.
                var xmlString = persistMgr.SaveXMLDocumentToXmlString();
                persistMgr.DestroyXmlDocument();
                return xmlString;
            }
            catch (System.Exception)
            {

            }

            return "";
        }

        // find the custom panel cache in the list of cached objects, return null if not found
        CustomPanelCache FindCustomPanelCache(String ribbonId)
        {
            // At most one CustomPanelCache per ribbon id is kept, and it holds panels per tab id.
            // First throws when nothing matches and when the list is null. Both cases end in the
            // catch, so null means "no cache for this ribbon".
            try
            {
                return m_cacheImported.First(x =>
                    x is CustomPanelCache && String.Equals(x.RibbonId, ribbonId))
                    as CustomPanelCache;
            }
            catch
            {
            }
            return null;
        }

        // fill the user commands list with the cached values of the tab
        void FillUserCommandsListBoxWithCache(RibbonTabItem tabItem)
        {
            // With no cache list, the user list is left as it is rather than cleared.
            if (m_cacheImported == null)
                return;

            CustomizeCommandData.Clear();

            // A null tab leaves the list empty.
            if (tabItem == null)
                return;

            CustomPanelCache cacheCustomPanel = FindCustomPanelCache(tabItem.RibbonId);
            if (cacheCustomPanel != null)
            {
                var items = cacheCustomPanel.GetCustomPanelItems(tabItem.TabId);
                if (items != null)
                {
                    // Each cached entry becomes a list entry in order. Separators become new
                    // instances. Other entries reuse the first pool command with the same id, so
                    // FilterData then hides that command from the pool. Ids not found in the pool
                    // are dropped.
                    foreach (CustomPanelItem commandName in items)
                    {
                        InvCommand cmd = null;
                        if (commandName.IsSeparator)
                        {
                            cmd = InvCommand.CreateSeparator();
                        }
                        else
                        {
                            // find the matching command items
                            foreach (InvCommand icmd in InvCommandsData)
                            {
                                if (!icmd.IsSeparator
                                    && String.Equals(icmd.CommandItem.Id, commandName.Id))
                                {
                                    cmd = icmd;
                                    break;
                                }
                            }
                        }

                        if (cmd != null)
                        {
                            // These flags are set on the shared pool instance.
                            // ClearCustomPropertiesForUserCommands resets them before another
                            // tab's list is loaded.
                            cmd.ShowLargeButton = commandName.ShowLargeButton;
                            cmd.ShowText = commandName.ShowText;
                            CustomizeCommandData.Add(cmd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the tab's cached panel with the current user list. The ribbon's cache object is
        /// created if missing, the tab's entries are emptied, and then commands and separators are
        /// written in order.
        /// </summary>
        void CacheUserCommands(RibbonTabItem tabItem)
        {
            if (tabItem == null)
                return;

            CustomPanelCache cacheCustomPanel = null;
            // A new list cannot contain this ribbon's cache, so the lookup is needed only when the
            // list already existed.
            if (m_cacheImported == null)
            {
                m_cacheImported = new List<CacheBase>();
            }
            else
            {
                cacheCustomPanel = FindCustomPanelCache(tabItem.RibbonId);
            }

            if (cacheCustomPanel != null)
            {
                // Old entries are removed so that CreateEmptyCache starts this tab from nothing,
                // while other tabs of the same ribbon keep theirs.
                cacheCustomPanel.RemoveCustomPanel(tabItem.TabId);
            }

            if (cacheCustomPanel == null)
            {
                cacheCustomPanel = new CustomPanelCache(tabItem.RibbonId);
                m_cacheImported.Add(cacheCustomPanel);
            }

            cacheCustomPanel.CreateEmptyCache(tabItem.TabId);

            InvCommands cmds = CustomizeCommandData;
            // Only warns. The cut to the limit happens in the loop below either way.
            CustomPanel_ExceedMaxItemsPrompt(cmds);

            int nCmdCount = 0;
            foreach (InvCommand commandItem in cmds)
            {
                // limit 
                if (nCmdCount == m_nCustomPanelMaxItemCount)
                    break;

                if (commandItem.NotSeparator)
                {
                    cacheCustomPanel.Cache(tabItem.TabId,
                        commandItem.CommandItem.Id,
                        commandItem.ShowLargeButton,
                        commandItem.ShowText,
                        commandItem.OriginalItemHost);

                    nCmdCount++;
                }
                else
                {
                    cacheCustomPanel.CacheSeparator(tabItem.TabId);
                }
            }
        }

        // no cache exists yet, create it from the custom panel on the ribbon
        Boolean CreateCacheFromCustomPanel(RibbonTabItem tabItem)
        {
            // Used when a tab has no cache entry yet. It copies the tab's current custom panel
            // from the ribbon into the cache. It returns false when the tab, its custom panel, or
            // a flow panel source is missing, and the caller then shows an empty list.
            InvAIRLookResources.InvFlowRibbonTab tab = FindTab(tabItem);
            if (tab == null)
                return false;

            InvAIRLookResources.InvFlowRibbonPanel panel = tab.GetCustomizedUserPanel();
            if (panel == null)
                return false;

            Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource panelSource =
                panel.Source as Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource;
            if (panelSource == null)
                return false;

            // Like CacheUserCommands, this makes sure the ribbon's cache object exists and empties
            // this tab's entries before filling them.
            CustomPanelCache cacheCustomPanel = null;
            if (m_cacheImported == null)
            {
                m_cacheImported = new List<CacheBase>();
                cacheCustomPanel = new CustomPanelCache(tabItem.RibbonId);
                m_cacheImported.Add(cacheCustomPanel);
            }
            else
            {
                cacheCustomPanel = FindCustomPanelCache(tabItem.RibbonId);
                if (cacheCustomPanel != null)
                {
                    cacheCustomPanel.RemoveCustomPanel(tabItem.TabId);
                }
                else
                {
                    cacheCustomPanel = new CustomPanelCache(tabItem.RibbonId);
                    m_cacheImported.Add(cacheCustomPanel);
                }
            }

            // Items reached through placeholders are recorded here. A later direct occurrence of
            // the same item is skipped, but items never seen through a placeholder are not
            // checked.
            var addedItems = new List<Autodesk.Windows.RibbonItem>();
            foreach (Autodesk.Windows.RibbonItem originalItem in panelSource.OriginalItems)
            { // original items are the real ones in the panel
                Autodesk.Windows.RibbonItem item = originalItem;
                Autodesk.Windows.RibbonItemSize size = 0;

                if (item is Autodesk.Ribbon.FlowRibbon.FlowRibbonPlaceHolder)
                {
                    // place holder has real size, and needs convert to original item
                    Autodesk.Ribbon.FlowRibbon.FlowRibbonPlaceHolder ph =
                        (item as Autodesk.Ribbon.FlowRibbon.FlowRibbonPlaceHolder);
                    // A placeholder knows the size actually shown, and wraps the real item that
                    // the cache must name.
                    size = ph.ActualRibbonItemSize;
                    item = ph.ActualFlowItem.HostedRibbonItem;
                    addedItems.Add(item);
                }
                else
                {
                    // slice box can be added twice, and it's really bad. filter the dup items
                    if (!addedItems.Contains(item))
                    {
                        size = item.Size;
                    }
                    else
                        continue;
                }

                // Separators are cached in place. Other items need a name or an image, matching
                // the rule in AddRibbonCommands.
                if (item is Autodesk.Windows.RibbonSeparator)
                {
                    cacheCustomPanel.CacheSeparator(tabItem.TabId);
                }
                else if (item.Name != null || item.Image != null)
                {
                    try
                    {
                        // First throws when no pool command has this id. Any exception in the
                        // lookup or in caching skips only this item.
                        InvCommand commandItem = InvCommandsData.First(x => String.Equals(x.CommandItem.Id, item.Id));
                        cacheCustomPanel.Cache(tabItem.TabId,
                                               item.Id,
                                               size == Autodesk.Windows.RibbonItemSize.Large,
                                               item.ShowText,
                                               commandItem.OriginalItemHost);
                    }
                    catch
                    {
                    }
                }
            }

            // True even if nothing was cached. The empty entry then counts as an existing cache
            // for this tab later on.
            return true;
        }

        /// <summary>
        /// True only when the cache list exists, has an object for the tab's ribbon, and that
        /// object has a panel entry for this tab id.
        /// </summary>
        Boolean ExistsCache(RibbonTabItem item)
        {
            if (m_cacheImported == null)
                return false;

            CustomPanelCache cacheCustomPanel = FindCustomPanelCache(item.RibbonId);
            if (cacheCustomPanel == null)
                return false;

            return cacheCustomPanel.GetCustomPanelItems(item.TabId) != null;
        }

        // apply the cached customization to the ribbon
        private void DoApply()
        {
            // Without unapplied changes, apply leaves the ribbon and cache untouched.
            if (!IsDirty)
                return;

            // The selected tab's live list is cached first, so both apply paths see it.
            CacheUserCommands(ActiveRibbonTabItem);

            if (m_bImported)
            {
                // The flag is reset after the import path so the next apply uses the per-tab path.
                ApplyImportsToRibbon();
                m_bImported = false;
            }
            else
            {
                ApplyCustomPanels();
            }

            // Dropping the cache makes the next tab switch rebuild lists from the ribbon's custom
            // panels. Clearing IsDirty resets every tab flag and notifies the host.
            m_cacheImported = null;
            IsDirty = false;
        }
#endregion

        #region Modify and commit changes
        /// <summary>
        /// Applies the current ribbon's cached toolbar state and then refreshes the live toolbar
        /// from the stored states.
        /// </summary>
        private void ApplyImportsToCurrentQAT(QATStateCache cache)
        {
            if (cache != null)
            {
                cache.ApplyChanges();
                QATUtil.UpdateCurrentQATFromCachedStates();
            }
        }

        /// <summary>
        /// States for the current ribbon also update the live toolbar. For other ribbons, the state
        /// is applied and their toolbar source is fetched again with the third argument set to
        /// true.
        /// </summary>
        private void ApplyImportsToQAT(IEnumerable<QATStateCache> states)
        {
            string ribbonId = Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.CurrentRibbon().Id;
            foreach (QATStateCache cache in states)
            {
                if (cache.RibbonId == ribbonId)
                {
                    ApplyImportsToCurrentQAT(cache);
                }
                else
                {
                    cache.ApplyChanges();
                    QATUtil.GetQatSource(cache.RibbonId, null /* regEntry */, true);
                }
            }
        }

        /// <summary>
        /// The active ribbon's tab visibility is recorded, the ribbon interface is restored, every
        /// non-toolbar cache is applied, macros are reloaded, custom panels are refreshed,
        /// visibility is restored, and then toolbar states are applied. Toolbar caches are taken
        /// out of the list first, so the general ApplyChanges pass does not apply them before the
        /// ribbon is rebuilt.
        /// </summary>
        private void ApplyImportsToRibbon()
        {
            if (m_cacheImported != null)
            {
                InvAIRLookResources.InvFlowRibbonControl currentRibbon = CommonPage.Instance.ActiveRibbon;

                var tabsVisibility = new Dictionary<string, bool>();
                CacheRibbonTabsVisibility(currentRibbon, ref tabsVisibility);
                // The restore could change which tabs are shown. The visibility recorded above is
                // put back once the imports are in.
                CommonPage.Instance.RestoreRibbonInterface(false, false);

                List<QATStateCache> QATStateCaches = new List<QATStateCache>();
                m_cacheImported.All(x =>
                {
                    if (x is QATStateCache)
                    {
                        QATStateCaches.Add(x as QATStateCache);
                    }

                    return true;
                });
                // Removing them here means the loop below applies only ribbon caches.
                m_cacheImported.RemoveAll(x => x is QATStateCache);

                m_cacheImported.All(x =>
                {
                    x.ApplyChanges();
                    return true;
                });

                // Reloaded after all caches are applied, so panels see their final contents.
                MacroCmdsUtil.Instance.LoadAllPanelsCommands();

                foreach (Autodesk.Ribbon.FlowRibbon.FlowRibbonControl r in
                    Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.Ribbons())
                {
                    // refresh the customized panels
                    if (r is InvAIRLookResources.InvFlowRibbonControl)
                    {
                        (r as InvAIRLookResources.InvFlowRibbonControl).UpdateItemsInCustomizedPanel();
                    }
                }

                RestoreRibbonTabsVisibility(currentRibbon, tabsVisibility);

                if (QATStateCaches != null)
                    ApplyImportsToQAT(QATStateCaches);
            }
        }

        /// <summary>
        /// Only tabs edited in this session are touched. When the ribbon has no cache, or the cache
        /// reports no custom panel for the tab, the tab's existing custom panel is hidden, set to
        /// not floating and removed. Otherwise the panel's items are refreshed and the ribbon
        /// reflows it.
        /// </summary>
        private void ApplyCustomPanel(RibbonTabItem item)
        {
            if (item.IsDirty)
            {
                InvAIRLookResources.InvFlowRibbonTab tab = FindTab(item);
                if (tab == null)
                    return;

                CustomPanelCache cacheCustomPanel = FindCustomPanelCache(item.RibbonId);
                if (cacheCustomPanel != null)
                {
                    if (!cacheCustomPanel.ApplyCustomPanel(item.TabId))
                    { // no custom panel, remove panel existing
                        InvAIRLookResources.InvFlowRibbonCustomPanel origPanel = tab.GetCustomizedUserPanel();
                        if (origPanel != null)
                        {
                            origPanel.IsVisible = false;
                            origPanel.IsFloating = false;
                            tab.Panels.Remove(origPanel);
                        }
                    }
                    else
                    { // the original UI might also change, not just the customized panels
                        InvAIRLookResources.InvFlowRibbonCustomPanel origPanel = tab.GetCustomizedUserPanel();
                        if (origPanel != null)
                        {
                            // The cache applied changes that the panel must pick up, and reflowing
                            // lets the ribbon lay it out again at its new size.
                            origPanel.UpdateItems();

                            Autodesk.Ribbon.FlowRibbon.FlowRibbonControl ribbon =
                                tab.RibbonControl as Autodesk.Ribbon.FlowRibbon.FlowRibbonControl;
                            if (ribbon != null)
                                ribbon.ReflowPanel(origPanel);
                        }
                    }
                }
                else
                { // cache not found, indicate cache does not exist, remove panel existing
                    InvAIRLookResources.InvFlowRibbonCustomPanel origPanel = tab.GetCustomizedUserPanel();
                    if (origPanel != null)
                    {
                        origPanel.IsVisible = false;
                        origPanel.IsFloating = false;
                        tab.Panels.Remove(origPanel);
                    }
                }
            }
        }

        /// <summary>
        /// Each tab item is applied on its own, and macro panel commands are reloaded once at the
        /// end.
        /// </summary>
        private void ApplyCustomPanels()
        {
            // all can be applied at once
            RibbonTabItemsData.All(x =>
            {
                ApplyCustomPanel(x);
                return true;
            });

            MacroCmdsUtil.Instance.LoadAllPanelsCommands();
        }

        /// <summary>
        /// Counts only non-separators. Example: 78 entries with 4 separators count as 74, so no
        /// message appears. The result is true only when the count is above 75.
        /// </summary>
        bool CustomPanel_ExceedMaxItemsPrompt(InvCommands cmds)
        {
            // Exceed 75?
            int commandCount = cmds.Count;
            foreach (InvCommand commandItem in cmds)
            {
                if (commandItem.IsSeparator)
                    commandCount--;
            }

            if (commandCount > m_nCustomPanelMaxItemCount)
            {
                // Customized commands are limited to 75
                string strExceedMaxItems = (string)InvRibbonUIResources.ResourceModules.StringResources["Error_75UserCommands"];
                string strTitleCustomize = (String)InvRibbonUIResources.ResourceModules.StringResources["Error_CustomizeUserCommands"];
                MessageBox.Show(strExceedMaxItems,
                    strTitleCustomize,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            }

            return commandCount > m_nCustomPanelMaxItemCount;
        }
        #endregion

        #region The ListView
        /// <summary>
        /// Sizes the last column to the space left. Example: a list 400 wide with columns of 120
        /// and 80 gives the last column 200.
        /// </summary>
        private void ListViewSizeChanged(object sender, RoutedEventArgs e)
        {
            // stretch the last column to fill the list view
            ListView lv = sender as ListView;
            if (lv != null)
            {
                GridView gv = lv.View as GridView;
                if (gv != null)
                {
                    double totalWidthofAllButLastColumn = 0;
                    for (int count = 0; count < gv.Columns.Count - 1; count++)
                    {
                        totalWidthofAllButLastColumn += gv.Columns[count].ActualWidth;
                    }
                    gv.Columns[gv.Columns.Count - 1].Width = lv.ActualWidth - totalWidthofAllButLastColumn;
                }
            }
        }

        /// <summary>
        /// Any checkbox click in the lists counts as a change to the selected tab.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            IsDirty = true;
        }

        /// <summary>
        /// Starts true and is flipped before each sort, so the first header click sorts by
        /// descending display text.
        /// </summary>
        bool bSortAscending = true;
        private void OnCommandHeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;

            // Padding headers, the empty area to the right of the columns, are ignored. Every
            // other header flips the same display-text direction, whichever column it belongs to.
            if (header != null && GridViewColumnHeaderRole.Normal == header.Role)
            {
                bSortAscending = !bSortAscending;
                SortCommands();
            }
        }

        /// <summary>
        /// Sorts the collection's default view, the view a list bound directly to the collection
        /// uses. The separator comes first because true sorts above false in descending order, and
        /// command id ascending breaks ties between equal display texts.
        /// </summary>
        void SortCommands()
        {
            //Setup sorting of the available commands
            System.ComponentModel.ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(InvCommandsData);
            if (view != null)
            {
                view.SortDescriptions.Clear();
                // Make sure separators are first
                view.SortDescriptions.Add(new SortDescription("IsSeparator", ListSortDirection.Descending));
                view.SortDescriptions.Add(new SortDescription("DisplayText", bSortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending));
                view.SortDescriptions.Add(new SortDescription("CommandItem.Id", ListSortDirection.Ascending));
            }
        }
        #endregion

        #region The Command Filtering
        /// <summary>
        /// The list is scrolled back to its first row so the newly filtered results are visible
        /// from the top.
        /// </summary>
        private void OnFilterChanged(object sender, RoutedEventArgs e)
        {
            FilterData();
            if (m_CommandsListView != null)
                if (m_CommandsListView.Items != null && m_CommandsListView.Items.Count > 0)
                    m_CommandsListView.ScrollIntoView(m_CommandsListView.Items[0]);
        }

        /// <summary>
        /// The old tab's list is cached before anything else, because clearing the display flags
        /// next would change the shared commands that list holds. The new tab is then loaded from
        /// its cache or its ribbon panel, or gets an empty list, and the pool is filtered again to
        /// match.
        /// </summary>
        private void OnRibbonTabItemChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems != null && e.RemovedItems.Count > 0)
            {
                RibbonTabItem oldTab = e.RemovedItems[0] as RibbonTabItem;
                if (oldTab != null)
                {
                    CacheUserCommands(oldTab);
                }
            }

            // User-list commands are pool instances, so their large-button and text flags are
            // reset before another tab sets its own.
            ClearCustomPropertiesForUserCommands();

            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                RibbonTabItem newTab = e.AddedItems[0] as RibbonTabItem;
                if (newTab != null)
                {
                    if (ExistsCache(newTab) || CreateCacheFromCustomPanel(newTab))
                    {
                        FillUserCommandsListBoxWithCache(newTab);
                    }
                    else
                    {
                        CustomizeCommandData.Clear();
                    }
                }
            }
            else
            {
                CustomizeCommandData.Clear();
            }

            FilterData();
        }

        /// <summary>
        /// Resets display flags on every user-list command. Any exception thrown during the loop is
        /// caught and ignored.
        /// </summary>
        private void ClearCustomPropertiesForUserCommands()
        {
            try
            {
                CustomizeCommandData.All(x =>
                {
                    x.ShowLargeButton = false;
                    x.ShowText = false;
                    return true;
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Setting view.Filter makes the view evaluate every item again. Callers therefore run this
        /// after each change to the user list, because the filter reads that list at evaluation
        /// time.
        /// </summary>
        void FilterData()
        {
            if (InvCommandsData != null)
            {
                System.ComponentModel.ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(InvCommandsData);
                if (view != null)
                {
                    //Filter the list box based on the selection of the combo box
                    //Determine the type of command filter
                    string strType = ((CommandFilter)m_CommandFilterCombo.SelectedItem).FilterName;
                    string allFilter = (string)FindResource("CustomizeFilter_AllCommands");
                    // With a specific filter, a command shows when it is not in the user list and
                    // one of its groups equals the selected filter name. Separators always show.
                    if (strType != allFilter)
                        view.Filter = item =>
                        {
                            if (((InvCommand)item).IsSeparator)
                                return true;
                            // commands already in the user list are hidden
                            bool bAdd = !CustomizeCommandData.Contains((InvCommand)item);
                            return ((InvCommand)item).CommandGroups.Exists(str => str == strType && bAdd);
                        };
                    else
                        view.Filter = item =>
                        {
                            if (((InvCommand)item).IsSeparator)
                                return true;
                            bool bAdd = !CustomizeCommandData.Contains((InvCommand)item);
                            // With "all commands", a command shows when it is not in the user list
                            // and has at least one group. A command with no groups stays hidden.
                            return ((InvCommand)item).CommandGroups.Exists(str => bAdd);
                        };
                }
            }
        }
        #endregion

        #region Adding and Removing Commands
        private void OnAddCommand(object sender, RoutedEventArgs e)
        {
            AddSelectedToUserCommands();
        }

        private void OnRemoveCommand(object sender, RoutedEventArgs e)
        {
            RemoveSelectedFromUserCommands();
        }

        /// <summary>
        /// Inserts the pool's selected items into the user list after the last entry of the user
        /// list's selection, or at the end when nothing is selected. Example: with one selected
        /// user entry at index 2, items go in from index 3.
        /// </summary>
        void AddSelectedToUserCommands()
        {
            //Add the selection to the custom command list
            if (CustomizeCommandData != null)
            {
                var insertionIndex = CustomizeCommandData.Count;

                //
                // if nothing is selected in the user list, add to the end
                // otherwise insert right after the last selected item
                //
                if (m_UserCommandsListView.SelectedItems.Count > 0)
                {
                    InvCommand unselectCommand = m_UserCommandsListView.SelectedItems[m_UserCommandsListView.SelectedItems.Count - 1] as InvCommand;
                    if (unselectCommand != null)
                        insertionIndex = 1 + CustomizeCommandData.IndexOf(unselectCommand);
                }

                // clear selection on user commands
                m_UserCommandsListView.SelectedItems.Clear();
                foreach (InvCommand commandItem in m_CommandsListView.SelectedItems)
                {
                    // A separator is copied so the pool keeps its own. Other commands move as the
                    // same instance and FilterData then hides them from the pool.
                    InvCommand item = (commandItem.IsSeparator ? InvCommand.CreateSeparator() : commandItem);

                    CustomizeCommandData.Insert(insertionIndex++, item);
                    // The newly inserted items become the user list's selection, which also drives
                    // the move buttons.
                    m_UserCommandsListView.SelectedItems.Add(item);
                }

                // Captured before filtering, so the selection can return to about the same row
                // once the added items are gone from the pool.
                var iIndex = m_CommandsListView.SelectedIndex;

                UpdateMoveButtonUI();

                //
                // Refilter the list, because some items may need to be filtered out after adding.
                //
                FilterData();

                // set the dirty flag that data changed
                IsDirty = true;

                //Set the selected index
                if (iIndex >= m_CommandsListView.Items.Count)
                    iIndex = m_CommandsListView.Items.Count - 1;

                if (iIndex >= 0)
                    m_CommandsListView.SelectedIndex = iIndex;
            }
        }

        void RemoveSelectedFromUserCommands()
        {
            //Remove items from the user command list
            if (CustomizeCommandData != null && CustomizeCommandData.Count > 0)
            {
                // The selection is copied first, because removing items from the bound list
                // changes SelectedItems while it is being enumerated.
                InvCommands removedItems = new InvCommands();
                // update the listview when item is removed
                foreach (InvCommand commandItem in m_UserCommandsListView.SelectedItems)
                {
                    removedItems.Add(commandItem);
                }

                foreach (var item in removedItems)
                {
                    CustomizeCommandData.Remove(item);
                }

                UpdateMoveButtonUI();
                // Refiltering makes the removed commands show again in the pool.
                FilterData();
                IsDirty = true;

                // update the cosmetics
                m_CommandsListView.SelectedItems.Clear();
                foreach (InvCommand commandItem in removedItems)
                {
                    // Removed separators are their own instances and are not in the pool, so only
                    // real commands are selected there again.
                    if (commandItem.IsSeparator)
                        continue;

                    m_CommandsListView.SelectedItems.Add(commandItem);
                }
            }
        }

        void OnMouseDoubleClickCommandsList(object sender, MouseButtonEventArgs e)
        {
            // Only a left double-click on a row adds. The element clicked must carry an InvCommand
            // as data, so clicks on headers or empty space do nothing.
            if (e != null
                && MouseButton.Left == e.ChangedButton)
            {
                FrameworkElement feSender = e.OriginalSource as FrameworkElement;
                if (feSender != null && feSender.DataContext != null && feSender.DataContext is InvCommand)
                {
                    AddSelectedToUserCommands();
                }
            }
        }

        void OnMouseDoubleClickUserCommandsList(object sender, MouseButtonEventArgs e)
        {
            // The same row check as the pool list, but a double-click here removes the selected
            // entries.
            if (e != null
                && MouseButton.Left == e.ChangedButton)
            {
                FrameworkElement feSender = e.OriginalSource as FrameworkElement;
                if (feSender != null && feSender.DataContext != null && feSender.DataContext is InvCommand)
                {
                    RemoveSelectedFromUserCommands();
                }
            }
        }
        #endregion

        #region Reordering Commands
        /// <summary>
        /// Any selection change in the user list can change which move buttons apply.
        /// </summary>
        private void OnUserCommandsListSelectionChanged(object sender, RoutedEventArgs e)
        {
            //Update the UI for moving items in the custom command list
            UpdateMoveButtonUI();
        }

        /// <summary>
        /// Both buttons are disabled unless the list has at least two entries and exactly one is
        /// selected. Up is then off for the first row, and down is off for the last row.
        /// </summary>
        private void UpdateMoveButtonUI()
        {
            if ((CustomizeCommandData.Count < 2) || (m_UserCommandsListView.SelectedItems.Count != 1))
            {
                m_MoveCommandUpButton.IsEnabled = false;
                m_MoveCommandDownButton.IsEnabled = false;
            }
            else
            {
                if (m_UserCommandsListView.SelectedIndex == 0)
                {
                    if (m_MoveCommandUpButton.IsEnabled)
                        m_MoveCommandUpButton.IsEnabled = false;
                }
                else
                {
                    if (!m_MoveCommandUpButton.IsEnabled)
                        m_MoveCommandUpButton.IsEnabled = true;
                }

                if (m_UserCommandsListView.SelectedIndex == m_UserCommandsListView.Items.Count - 1)
                {
                    if (m_MoveCommandDownButton.IsEnabled)
                        m_MoveCommandDownButton.IsEnabled = false;
                }
                else
                {
                    if (!m_MoveCommandDownButton.IsEnabled)
                        m_MoveCommandDownButton.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Uses the first selected entry and swaps it with the one above. The index check keeps the
        /// top entry in place.
        /// </summary>
        private void OnMoveCommandUp(object sender, RoutedEventArgs e)
        {
            //Move the selected item in the custom command list up
            if (CustomizeCommandData != null && CustomizeCommandData.Count > 0 && m_UserCommandsListView.SelectedItems.Count > 0)
            {
                int iIndex = CustomizeCommandData.IndexOf((InvCommand)m_UserCommandsListView.SelectedItems[0]);
                if (iIndex > 0)
                {
                    CustomizeCommandData.Move(iIndex, iIndex - 1);
                    UpdateMoveButtonUI();
                    IsDirty = true;
                }
            }

        }

        /// <summary>
        /// Uses the first selected entry and swaps it with the one below. The index check keeps the
        /// last entry in place.
        /// </summary>
        private void OnMoveCommandDown(object sender, RoutedEventArgs e)
        {
            //Moves the selected item in the custom command list down
            if (CustomizeCommandData != null && CustomizeCommandData.Count > 0 && m_UserCommandsListView.SelectedItems.Count > 0)
            {
                int iIndex = CustomizeCommandData.IndexOf((InvCommand)m_UserCommandsListView.SelectedItems[0]);
                if (iIndex < CustomizeCommandData.Count - 1)
                {
                    CustomizeCommandData.Move(iIndex, iIndex + 1);
                    UpdateMoveButtonUI();
                    IsDirty = true;
                }
            }
        }
        #endregion
    }
}
