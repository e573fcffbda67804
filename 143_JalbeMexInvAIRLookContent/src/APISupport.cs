/*
 * Adds, finds and removes command controls in the host's ribbons, Quick Access Toolbar,
 * application (file) menu and Help button menu, all through the single Instance object. Ribbons
 * are looked up by id through CommonPage.Instance, and the toolbar through QATUtil. A new menu
 * item takes its text, tooltip and images either from the caller's arguments or, in the WithDef
 * variants, from an existing control. GetRibbonCommandItem or GetHelpCommandItem finds that
 * control, and it is parked in s_ControlUsedForCreate for the length of one add call. Removal
 * finds a top-level item, or a parent and then its child, by comparing GetControlId with the given
 * id, and returns false when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using JalbeMex.InvAIRLookResources;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace JalbeMex.InvAIRLookContent
{
    public partial class APISupport
    {
        /// <summary>
        /// The one shared instance, created by the static constructor; every public entry point is
        /// reached through Instance.
        /// </summary>
        private static APISupport mInstance;

        // Control used for creating a new ribbon control/menu item through InventorUI API
        private Autodesk.Windows.RibbonItem s_ControlUsedForCreate;

        // Progressive tooltip extension through InventorUI API
        private Dictionary<string, ProgressiveTooltipData> s_CmdToRibbonToolTips;

        /// <summary>
        /// Private so that the static constructor's object is the only one; it gives the tooltip
        /// dictionary its initial empty state.
        /// </summary>
        private APISupport()
        {
            s_CmdToRibbonToolTips = new Dictionary<string, ProgressiveTooltipData>();
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the first use of the type, so
        /// Instance never returns null.
        /// </summary>
        static APISupport()
        {
            mInstance = new APISupport();
        }

        public static APISupport Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// Resolved on each access, so it follows whichever ribbon CommonPage currently reports as
        /// active.
        /// </summary>
        private InvFlowRibbonControl ActiveRibbon
        {
            get { return CommonPage.Instance.ActiveRibbon; }
        }

        /// <summary>
        /// Returns whatever CommonPage yields for the id; callers check the result for null and
        /// treat null as "nothing to do".
        /// </summary>
        private InvFlowRibbonControl GetRibbon(string strRibbonName)
        {
            return CommonPage.Instance.GetRibbon(strRibbonName);
        }

        public Dictionary<string, InvFlowRibbonControl> Ribbons
        {
            get { return CommonPage.Instance.RibbonDictionary; }
        }

        private IRibbonMessages RibbonMessageHandler
        {
            get { return ContentUtil.RibbonMessageHandler; }
        }

        /// <summary>
        /// Retrieves the current ribbon Hide Mode.
        /// </summary>
        /// <returns>
        ///		Hide mode of type int. 
        /// </returns>
        public int GetRibbonHideMode()
        {
            // The enum is cast to int so that callers can pass the mode across an integer-only
            // interface; SetRibbonHideMode reverses the cast.
            return (int)ActiveRibbon.AutoHideMode;
        }

        /// <summary>
        /// Sets the current ribbon Hide Mode.
        /// </summary>
        /// <param name="iState">
        ///		Hide mode of type int. 
        /// </param>
        public bool SetRibbonHideMode(int iState)
        {
            // The int is cast straight back to the enum with no range check, and the method
            // reports true whatever value was given.
            ActiveRibbon.AutoHideMode = (Autodesk.Internal.Windows.RibbonAutoHideMode)iState;
            return true;
        }

        /// <summary>
        /// Walks the panel's flow items and returns the first InvFlowRibbonButton whose Id equals
        /// the command name. Other item types are never matched, and null is returned when no
        /// button matches.
        /// </summary>
        private RibbonItem FindItemByCmdInPanel(string strInternalCmdName, RibbonPanel panel)
        {
            RibbonItem result = null;
            foreach (RibbonItem item in FlowRibbonPanel.GetFlowItemEnumerator(panel))
            {
                if (item is InvFlowRibbonButton)
                {
                    InvFlowRibbonButton button = (InvFlowRibbonButton)item;
                    if (button.Id == strInternalCmdName)
                    {
                        result = item;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sweeps every ribbon, tab and panel and asks each panel's FlowRibbonPanelSource to drop
        /// the named item, so one command is removed from all places at once. Panels whose source
        /// is not a FlowRibbonPanelSource are skipped, and nothing reports whether an item was
        /// found.
        /// </summary>
        public void RemoveCommandButtonByInternalName(string strInternalCmdName)
        {
            foreach (RibbonControl ribbon in FlowRibbonControl.Ribbons())
            {
                if (ribbon != null)
                {
                    Collection<RibbonTab> tabs = ribbon.Tabs;
                    foreach (RibbonTab tab in tabs)
                    {
                        if (tab != null)
                        {
                            Collection<RibbonPanel> panels = tab.Panels;
                            foreach (RibbonPanel panel in panels)
                            {
                                if (panel != null)
                                {
                                    FlowRibbonPanelSource source = panel.Source as FlowRibbonPanelSource;
                                    if (source != null)
                                    {
                                        source.RemoveItem(strInternalCmdName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds a ribbon button by command name and writes back the ids of the tab and panel
        /// holding it, returning the button's Id or null. The search runs only when strTabId is
        /// null or empty. With a non-empty tab id nothing is searched and the result is null. An
        /// empty panel id searches every panel of each tab; a given panel id searches only that
        /// panel in each tab.
        /// </summary>
        public string FindRibbonCommandButton(string strRibbonId, string strInternalCmdName, ref string strTabId, ref string strPanelId)
        {
            RibbonItem button = null;
            RibbonTab activeTab = null;
            RibbonPanel activePanel = null;

            if (strTabId == null || strTabId.Length <= 0)
            {
                InvFlowRibbonControl lookRibbon = GetRibbon(strRibbonId);
                if (lookRibbon == null)
                    return null;

                Collection<RibbonTab> tabs = lookRibbon.Tabs;
                foreach (RibbonTab tab in tabs)
                {
                    // activeTab and activePanel are updated before each test, so when a match
                    // causes the loops to break they still name the tab and panel that hold the
                    // button.
                    activeTab = tab;

                    if (strPanelId == null || strPanelId.Length <= 0)
                    {
                        Collection<RibbonPanel> panels = tab.Panels;
                        foreach (RibbonPanel panel in panels)
                        {
                            activePanel = panel;

                            button = FindItemByCmdInPanel(strInternalCmdName, panel);
                            if (button != null)
                                break;
                        }
                    }
                    else
                    {
                        // A tab without this panel yields null here and the loop moves on to the
                        // next tab.
                        activePanel = tab.FindPanel(strPanelId);
                        if (activePanel != null)
                        {
                            button = FindItemByCmdInPanel(strInternalCmdName, activePanel);
                            if (button != null)
                                break;
                        }
                    }

                    if (button != null)
                        break;
                }
            }

            if (button != null && button is InvFlowRibbonButton)
            {
                InvFlowRibbonButton lookButton = (InvFlowRibbonButton)button;
                if (lookButton.Id == strInternalCmdName)
                {
                    // The ref parameters are overwritten only on success; on a null return the
                    // caller's strings are left as they were.
                    strTabId = activeTab.Id;
                    strPanelId = activePanel.Source.Id;
                    return lookButton.Id;
                }
            }
            return null;
        }

        /// <summary>
        /// With no parent id, the first top-level application menu item whose id matches is
        /// removed. With a parent id, only that parent's direct children are searched, and false is
        /// returned if the parent is missing or is not an ApplicationMenuItem.
        /// </summary>
        public bool RemoveFileBrowserCommandButton(string strParentCmdId, string strItemId)
        {
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            if (string.IsNullOrEmpty(strParentCmdId))
            {
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        // Returning right after Remove means the foreach never advances over the
                        // collection it has just changed.
                        appMenu.MenuContent.Items.Remove(item);
                        return true;
                    }
                }
            }
            else
            {
                // Find the parent first
                ApplicationMenuItem parentMenuItem = null;
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (string.Compare(GetControlId(item), strParentCmdId) == 0)
                    {
                        parentMenuItem = item as ApplicationMenuItem;
                        break;
                    }
                }
                if (parentMenuItem == null)
                {
                    return false;
                }

                // Now find the child
                foreach (RibbonItem item in parentMenuItem.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        parentMenuItem.Items.Remove(item);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same two-level rule as the file menu removal, applied to the Help button's items. The
        /// parent must be a RibbonMenuItem.
        /// </summary>
        public bool RemoveHelpCommandButton(string strParentCmdId, string strItemId)
        {
            RibbonItemCollection helpButtonItemCollection = ComponentManager.HelpButton.Items;
            if (string.IsNullOrEmpty(strParentCmdId))
            {
                foreach (RibbonItem item in helpButtonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        helpButtonItemCollection.Remove(item);
                        return true;
                    }
                }
            }
            else
            {
                // Find the parent first
                RibbonMenuItem parentMenuItem = null;
                foreach (RibbonItem item in helpButtonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strParentCmdId) == 0)
                    {
                        parentMenuItem = item as RibbonMenuItem;
                        break;
                    }
                }
                if (parentMenuItem == null)
                {
                    return false;
                }
                // Now find the child
                foreach (RibbonItem item in parentMenuItem.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        parentMenuItem.Items.Remove(item);
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Removes an item from the named ribbon's Quick Access Toolbar. The ribbon must exist,
        /// although the toolbar source itself is fetched by id through QATUtil. A parent id
        /// restricts the search to that parent's RibbonListButton children.
        /// </summary>
        public bool RemoveQATCommandButton(string strRibbonId, string strParentCmdId, string strItemId)
        {
            if (string.IsNullOrEmpty(strRibbonId))
            {
                return false;
            }

            InvFlowRibbonControl activeRibbon = GetRibbon(strRibbonId);
            if (activeRibbon == null)
            {
                return false;
            }

            QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(strRibbonId);
            if (string.IsNullOrEmpty(strParentCmdId))
            {
                foreach (RibbonItem item in qatSource.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        // QATUtil does the actual removal, and the toolbar is only pushed back
                        // through UpdateCurrentQat after the Customize menu entry is also dealt
                        // with.
                        QATUtil.RemoveQatItem(item, qatSource);

                        // The item could be removed from the Quick Access Toolbar but not from 
                        // the Customize menu
                        foreach (RibbonItem customizeItem in qatSource.CustomizeVisibilityItems)
                        {
                            if (string.Compare(GetControlId(customizeItem), strItemId) == 0)
                            {
                                qatSource.CustomizeVisibilityItems.Remove(customizeItem);
                                break;
                            }
                        }
                        // Called once, after both the toolbar item and its Customize entry are
                        // gone, so the refreshed toolbar matches the source.
                        QATUtil.UpdateCurrentQat(strRibbonId, qatSource);
                        return true;
                    }
                }
            }
            else
            {
                // Find parent button first
                RibbonListButton listButton = null;
                foreach (RibbonItem item in qatSource.Items)
                {
                    if (string.Compare(GetControlId(item), strParentCmdId) == 0)
                    {
                        listButton = item as RibbonListButton;
                        break;
                    }
                }
                if (listButton == null)
                {
                    return false;
                }

                // Now find child item
                foreach (RibbonItem item in listButton.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        // A child is removed from the list button only; the top-level toolbar and
                        // its Customize list are not touched on this path.
                        listButton.Items.Remove(item);
                        return true;
                    }
                }

            }

            return false;
        }

        
        private FlowRibbonPanelSource GetRibbonPanelSource(RibbonPanel panel)
        {
            FlowRibbonPanelSource source = panel.Source as FlowRibbonPanelSource;
            return source;
        }

        /// <summary>
        /// Removes a ribbon button either from explicit tab, panel and item ids or, when any of
        /// those is empty, from a lookup by command name. That lookup runs only if strTabId is
        /// empty; if a tab id is given with an empty panel or item id, FindRibbonCommandButton
        /// returns null and the method returns false. strTabId, strPanelId and strItemId are read
        /// with .Length, so they must not be null.
        /// </summary>
        public bool RemoveRibbonCommandButton(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdId, string strItemId)
        {
            if (string.IsNullOrEmpty(strRibbonId))
            {
                return false;
            }

            InvFlowRibbonControl activeRibbon = GetRibbon(strRibbonId);
            if (activeRibbon == null)
            {
                return false;
            }

            RibbonTab activeTab = null;
            RibbonPanel activePanel = null;
            RibbonItem button = null;

            // Copies are passed by ref to FindRibbonCommandButton, so the caller's strings are not
            // rewritten by the lookup.
            string strActiveTabId = strTabId;
            string strActivePanelId = strPanelId;
            string strActiveItemId = strItemId;

            if (strTabId.Length <= 0 || strPanelId.Length <= 0 || strItemId.Length <= 0)
            {
                strActiveItemId = FindRibbonCommandButton(strRibbonId, strInternalCmdName, ref strActiveTabId, ref strActivePanelId);
            }

            if (strActiveItemId == null || strActiveItemId.Length <= 0)
            {
                return false;
            }

            // The panel is resolved in three steps: inside the tab, then ribbon-wide when no tab
            // was found, then by asking the tab which panel holds the item.
            if (strActiveTabId.Length > 0)
            {
                activeTab = activeRibbon.FindTab(strActiveTabId);
            }

            if (strActivePanelId != null && strActivePanelId.Length > 0)
            {
                if (activeTab != null)
                {
                    activePanel = activeTab.FindPanel(strActivePanelId);
                }
                else
                {
                    // Try to directly search for the panel through ribbon level
                    activePanel = activeRibbon.FindPanel(strActivePanelId, false);
                }
            }

            if (activePanel == null && activeTab != null)
            {
                // Try to find panel through items
                activeTab.FindItem(strActiveItemId, out activePanel);
            }

            // We need to remove items by level.  When the language is changed, the item could 
            // be removed with less code.
            if (activePanel != null)
            {
                if (string.IsNullOrEmpty(strParentCmdId))
                {
                    // A button not found in the panel is looked up across the whole ribbon as a
                    // second attempt.
                    button = FindRibbonControl(activePanel, strActiveItemId);
                    if (button == null)
                    {
                        // Find the control through the ribbon
                        button = activeRibbon.FindItem(strActiveItemId, false);
                    }

                    if (button != null)
                    {
                        FlowRibbonPanelSource source = GetRibbonPanelSource(activePanel);
                        if (source == null)
                        {
                            return false;
                        }
                        else
                        {
                            // Removal goes through the panel's source rather than the panel
                            // itself, and NeedsReflow marks the panel so its layout is recomputed
                            // without the button.
                            source.RemoveItem(button);
                            source.NeedsReflow = true;
                            return true;
                        }
                    }
                }
                else
                {
                    // For a child item, the parent is found in the panel first and then across the
                    // ribbon, and it must be a RibbonListButton. Otherwise nothing is removed and
                    // the method returns false.
                    RibbonItem parentButton = FindRibbonControl(activePanel, strParentCmdId);
                    if (parentButton == null)
                    {
                        // Try to find it from the ribbon one more time
                        parentButton = activeRibbon.FindItem(strParentCmdId, false);
                    }

                    if (parentButton != null)
                    {
                        RibbonListButton listButton = parentButton as RibbonListButton;
                        if (listButton != null)
                        {
                            foreach (RibbonItem item in listButton.Items)
                            {
                                // The child is matched against the caller's strItemId, not the
                                // resolved strActiveItemId.
                                if (string.Compare(GetControlId(item), strItemId) == 0)
                                {
                                    listButton.Items.Remove(item);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the layout properties and then delegates to the content overload. A large icon also
        /// sets a RibbonButton's orientation to Vertical, which stacks the image above the text; a
        /// standard icon uses Horizontal. For example, the file menu add passes true, true, so its
        /// items are shown large with text.
        /// </summary>
        private bool SetRibbonItemCommonProperties(RibbonItem item, string itemId, bool bIsBuildin, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
            // The null and empty checks are repeated here because the layout properties are
            // written before delegation and must not touch a null item.
            if (item == null || string.IsNullOrEmpty(itemId))
            {
                return false;
            }

            item.ShowText = bShowText;
            item.Size = bUseLargeIcon ? RibbonItemSize.Large : RibbonItemSize.Standard;

            if ((item as RibbonButton) != null)
            {
                (item as RibbonButton).Orientation = bUseLargeIcon ? Orientation.Vertical : Orientation.Horizontal;
            }

            return SetRibbonItemCommonProperties(item, itemId, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage);
        }

        /// <summary>
        /// Fills text, tooltip and images, returning false only for a null item, an empty id or a
        /// template whose id differs. In template mode every visual property comes from
        /// s_ControlUsedForCreate. Otherwise the caller's strings and icon handles are used.
        /// Built-in commands with known resources get their images from InvFlowRibbonUtil instead.
        /// </summary>
        private bool SetRibbonItemCommonProperties(RibbonItem item, string itemId, bool bIsBuildin, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage)
        {
            if (item == null || string.IsNullOrEmpty(itemId))
            {
                return false;
            }

            item.ShowImage = true;

            // The template is accepted only when its control id is non-empty and equal to itemId,
            // so a template left over for a different command cannot be applied to this item.
            if (s_ControlUsedForCreate != null)
            {
                if (string.IsNullOrEmpty(GetControlId(s_ControlUsedForCreate))
                    || (string.Compare(itemId, GetControlId(s_ControlUsedForCreate))) != 0)
                {
                    return false;
                }

                // Update image and tooltip from s_ControlUsedForCreate only for 
                // user defined command
                //
                item.Text = s_ControlUsedForCreate.Text;
                item.Name = s_ControlUsedForCreate.Name;
                item.Description = s_ControlUsedForCreate.Description;
                item.ToolTip = s_ControlUsedForCreate.ToolTip;
                item.Image = s_ControlUsedForCreate.Image;
                item.LargeImage = s_ControlUsedForCreate.LargeImage;
            }
            else
            {
                item.Text = strButtonText;
                item.Description = strDescription;

                // Caller text is always applied, but the caller's tooltip is skipped when a
                // built-in command already has a tooltip resource for this id.
                if ((!bIsBuildin) || (!InvAIRLookResources.Module.ToolTipResources.Contains(itemId)))
                {
                    // For built-in commands, we don't display tooltip if the tooltip
                    // from the dll (and Language files) is not properly set.
                    //
                    item.ToolTip = strTooltip;
                }

                if (bIsBuildin && InvAIRLookResources.Module.Resources.Contains(itemId))
                {
                    item.LargeImage = InvFlowRibbonUtil.Image(item, true);
                    item.Image = InvFlowRibbonUtil.Image(item, false);
                }
                else
                {
                    // A zero handle leaves the image unset. Non-zero HICON handles are converted
                    // into WPF BitmapSources.
                    if (IntPtr.Zero != hImage)
                    {
                        item.Image = Imaging.CreateBitmapSourceFromHIcon(hImage, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }

                    if (IntPtr.Zero != hLargeImage)
                    {
                        item.LargeImage = Imaging.CreateBitmapSourceFromHIcon(hLargeImage, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }

                    // Cache it
                    //
                    APIRibbonItemImages.CacheRibbonImages(itemId,
                            item.Image as BitmapSource,
                            item.LargeImage as BitmapSource);
                }
            }

            // Internal items get resource images as a fallback for any image still null, after
            // both branches above have run, including the template branch.
            if (InvFlowRibbonUtil.IsInternalItem(itemId))
            {
                if (item.Image == null)
                {
                    item.Image = InvFlowRibbonUtil.Image(item, false);
                }

                if (item.LargeImage == null)
                {
                    item.LargeImage = InvFlowRibbonUtil.Image(item, true);
                }
            }

            return true;
        }

        /// <summary>
        /// Finds an existing control to use as a template, choosing the container by which
        /// arguments are empty. No ribbon id means the application menu. A ribbon id without a tab
        /// id means that ribbon's Quick Access Toolbar. Otherwise the tab and panel in the ribbon
        /// are searched. A parent id in any branch restricts the match to that parent's children.
        /// </summary>
        private RibbonItem GetRibbonCommandItem(string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, string strInternalCmdName)
        {
            if (string.IsNullOrEmpty(sRibbonForDef))
            {
                ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
                if (appMenu == null)
                {
                    return null;
                }

                foreach (RibbonItem item in appMenu.MenuContent.Items )
                {
                    if (string.IsNullOrEmpty(sParentCmdForDef))
                    {
                        // A top-level application menu match must also be an ApplicationMenuItem;
                        // a control with the right id but another type is passed over.
                        if (string.Compare(strInternalCmdName, GetControlId(item)) == 0 && item as ApplicationMenuItem != null)
                        {
                            return item;
                        }
                    }
                    else
                    {
                        ApplicationMenuItem parentMenuItem = null;
                        if (string.Compare(sParentCmdForDef, GetControlId(item)) == 0 && item as ApplicationMenuItem != null)
                        {
                            parentMenuItem = item as ApplicationMenuItem;
                            if (parentMenuItem.HasItems)
                            {
                                foreach (RibbonItem childItem in parentMenuItem.Items)
                                {
                                   if (string.Compare(strInternalCmdName, GetControlId(childItem)) == 0)
                                    {
                                        return childItem;
                                    }
                                }
                            }
                            // Once the named parent is found the search stops, returning null if
                            // the child is not among its items rather than looking for a second
                            // parent with the same id.
                            return null;
                        }
                    }
                }
            }
            else if (string.IsNullOrEmpty(sTabForDef))
            {
                // Find it from the QAT
                QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(sRibbonForDef);
                RibbonItemCollection items = qatSource.Items;
                foreach (RibbonItem item in items)
                {
                    if (string.IsNullOrEmpty(sParentCmdForDef))
                    {
                        // A top-level toolbar match must be a RibbonButton; child lookup is handed
                        // to GetChildItem with the first item whose id equals the parent id.
                        if (string.Compare(strInternalCmdName, GetControlId(item)) == 0
                            && item as RibbonButton != null)
                        {
                            return item;
                        }
                    }
                    else
                    {
                        if (string.Compare(sParentCmdForDef, GetControlId(item)) == 0)
                        {
                            return GetChildItem(item, strInternalCmdName);
                        }
                    }
                }
            }
            else
            {
                // Find the item from the ribbon
                InvFlowRibbonControl activeRibbon = GetRibbon(sRibbonForDef);
                if (activeRibbon == null)
                    return null;

                RibbonTab tab = activeRibbon.FindTab(sTabForDef);
                if (tab == null)
                    return null;

                RibbonPanel panel = tab.FindPanel(sPanelForDef);
                if (panel == null)
                    return null;

                // Any of ribbon, tab or panel missing ends the search with null before the panel's
                // flow items are enumerated.
                RibbonItemEnumerator etor = FlowRibbonPanel.GetFlowItemEnumerator(panel);
                if (string.IsNullOrEmpty(sParentCmdForDef))
                {
                    // The enumerator is reset before each walk so that MoveNext starts at the
                    // first flow item.
                    etor.Reset();
                    while (etor.MoveNext())
                    {
                        RibbonItem item = etor.Current;
                        if (string.Compare(strInternalCmdName, GetControlId(item)) == 0)
                        {
                            return item;
                        }
                    }
                }
                else
                {
                    RibbonItem parentItem = null;
                    etor.Reset();
                    while (etor.MoveNext())
                    {
                        RibbonItem item = etor.Current;
                        if (string.Compare(sParentCmdForDef, GetControlId(item)) == 0)
                        {
                            parentItem = item;
                            break;
                        }
                    }

                    // parentItem is still null here when no parent id matched, and it is passed to
                    // GetChildItem as is.
                    return GetChildItem(parentItem, strInternalCmdName);
                }
            }

            return null;
        }

        /// <summary>
        /// Same top-level or parent-then-child rule as the application menu branch, applied to the
        /// Help button's items. Every match must be a RibbonMenuItem.
        /// </summary>
        private RibbonItem GetHelpCommandItem(string sParentCmdForDef, string strInternalCmdName)
        {
            // Find the item from the Help buttion
            RibbonItemCollection helpButtonItemCollection = ComponentManager.HelpButton.Items;
            foreach (RibbonItem item in helpButtonItemCollection)
            {
                if (string.IsNullOrEmpty(sParentCmdForDef))
                {
                    if (string.Compare(strInternalCmdName, GetControlId(item)) == 0 
                        && item as RibbonMenuItem != null)
                    {
                        return item;
                    }
                }
                else
                {
                    RibbonMenuItem parentMenuItem = null;
                    if (string.Compare(sParentCmdForDef, GetControlId(item)) == 0 
                        && item as RibbonMenuItem != null)
                    {
                        parentMenuItem = item as RibbonMenuItem;
                        if (parentMenuItem.HasItems)
                        {
                            foreach (RibbonItem childItem in parentMenuItem.Items )
                            {
                                if (string.Compare(strInternalCmdName, GetControlId(childItem)) == 0)
                                {
                                    return childItem;
                                }
                            }
                        }

                        return null;
                    }
                }
            }

            return null;
        }
        

        /// <summary>
        /// Inserts a new top-level application menu item. It is refused when the id is empty, when
        /// a top-level item with that id already exists, when the properties cannot be set or when
        /// itemType is not LIST, FLOW or LABELED. In each of those cases the menu is left
        /// unchanged.
        /// </summary>
        public bool AddFileBrowserMultiCommandItem(string strItemId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
            if (string.IsNullOrEmpty(strItemId))
            {
                return false;
            }

            // Make sure the item doesn't exist
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            foreach (RibbonItem item in appMenu.MenuContent.Items)
            {
                if (string.Compare(GetControlId(item), strItemId) == 0)
                {
                    return false;
                }
            }

            InvApplicationMenuItem newMenuItem = APIObjectsCreator.CreateApplicationMenuItem(strItemId);
            // Text is always shown and the large icon size is forced for file menu items, whatever
            // the caller asked for.
            if (!SetRibbonItemCommonProperties(newMenuItem, strItemId, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, true))
            {
                return false;
            }

            // By default, it is always a split button for the application/file new command at the 1st level.
            // All the buttons from the QAT/Ribbon can be Flow Button or list button.
            switch (itemType)
            {
                // Only LIST makes a split item; FLOW and LABELED both give a plain item.
                case ((int)FlowRibbonButtonType.LIST):
                    newMenuItem.IsSplit = true;
                    break;
                case ((int)FlowRibbonButtonType.FLOW):
                    newMenuItem.IsSplit = false;
                    break;
                case ((int)FlowRibbonButtonType.LABELED):
                    newMenuItem.IsSplit = false;
                    break;
                default:
                    return false;
            }

            // pos counts the items before the anchor. For items [A, B, C] with anchor B, pos is 1.
            // The new item goes to 2 with bAfter true, giving [A, B, New, C], or to 1 with bAfter
            // false.
            int pos = 0;
            ApplicationMenuItem afterItem = null;
            if (!string.IsNullOrEmpty(strItemIdAfter))
            {
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                    {
                        afterItem = item as ApplicationMenuItem;
                        break;
                    }
                    ++pos;
                }
            }

            // The item is appended at the end when no anchor is named, when none matches, or when
            // the matching anchor is not an ApplicationMenuItem.
            if (afterItem != null)
            {
                Autodesk.Windows.ComponentManager.ApplicationMenu.MenuContent.Items.Insert(bAfter ? pos + 1 : pos, newMenuItem);
            }
            else
            {
                Autodesk.Windows.ComponentManager.ApplicationMenu.MenuContent.Items.Add(newMenuItem);
            }

            return true;
        }

        /// <summary>
        /// Copies the look of an existing control, found by GetRibbonCommandItem under strItemId,
        /// onto the new file menu item. Returns false if no such control exists.
        /// </summary>
        public bool AddFileBrowserMultiCommandItemWithDef(string strItemId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // Try to get the item widh the defintion
            RibbonItem item = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strItemId);
            if (item == null)
            {
                return false;
            }

            // The template is set, the add runs, and the template is cleared, in that order.
            // Clearing afterwards makes later plain add calls use their own text and icons again.
            s_ControlUsedForCreate = item;
            string s = "";
            // Empty strings and zero handles are passed because SetRibbonItemCommonProperties
            // ignores them whenever a template is set.
            bool bReturn = AddFileBrowserMultiCommandItem(strItemId, itemType, bIsBuildin, strItemIdAfter, bAfter, s, s, s, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bReturn;
        }

        /// <summary>
        /// Same template pattern as the previous method, but the source control is taken from the
        /// Help button menu through GetHelpCommandItem.
        /// </summary>
        public bool AddFileBrowserMultiCommandItemWithHelpDef(string strItemId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // Try to get the item widh the defintion
            RibbonItem item = GetHelpCommandItem(sParentCmdForDef, strItemId);
            if (item == null)
            {
                return false;
            }

            s_ControlUsedForCreate = item;
            string s = "";
            bool bReturn = AddFileBrowserMultiCommandItem(strItemId, itemType, bIsBuildin, strItemIdAfter, bAfter, s, s, s, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bReturn;
        }

        /// <summary>
        /// Adds a top-level Help button menu item, refusing an empty id or an id already present at
        /// the top level. itemType is not read here, so every item is created as an
        /// InvFlowRibbonMenuItem.
        /// </summary>
        public bool AddHelpMultiCommandItem(string strItemId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
            if (string.IsNullOrEmpty(strItemId))
            {
                return false;
            }

            // Make sure the item doesn't exist
            RibbonItemCollection helpButtonItemCollection = ComponentManager.HelpButton.Items;
            foreach (RibbonItem item in helpButtonItemCollection)
            {
                if (string.Compare(GetControlId(item), strItemId) == 0)
                {
                    return false;
                }
            }

            InvFlowRibbonMenuItem newMenuItem = APIObjectsCreator.CreateFlowMenuItem(strItemId);
            // Text shown and a standard-size icon, which gives a Horizontal orientation for
            // button-type items.
            if (!SetRibbonItemCommonProperties(newMenuItem, strItemId, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, false))
            {
                return false;
            }

            // Same anchor rule as the file menu: the count of items before the anchor, plus one
            // when bAfter is set. An anchor that is missing or is not a RibbonMenuItem appends the
            // item instead.
            int pos = 0;
            RibbonMenuItem afterItem = null;
            if (!string.IsNullOrEmpty(strItemIdAfter))
            {
                foreach (RibbonItem item in helpButtonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                    {
                        afterItem = item as RibbonMenuItem;
                        break;
                    }
                    ++pos;
                }
            }

            if (afterItem != null)
            {
                ComponentManager.HelpButton.Items.Insert(bAfter ? pos + 1 : pos, newMenuItem);
            }
            else
            {
                ComponentManager.HelpButton.Items.Add(newMenuItem);
            }

            return true;
        }

    }///~class

}///~namespace
