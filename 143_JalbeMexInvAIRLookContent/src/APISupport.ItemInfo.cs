/*
 * Looks up ribbon-style UI items (tabs, panels, application menu and help menu entries, quick
 * access toolbar items and their children) by id, and reports their state back through ref
 * parameters or changes tab and panel state. Each public getter walks one container to find the
 * target item, then hands it to GetCommandControlItemInfo, which fills the name, tooltip,
 * description, size, visibility, pressed state, control type and combo width. GetReferencedControl
 * and GetChildItem are the shared helpers that match an item, or one of its direct children, by
 * id. Every public method returns false when a required id is empty or the ribbon, tab, panel or
 * item can't be found. On success, some ref values (display name, tooltip, description, combo
 * width) are overwritten only when a value is found, so the caller's initial values act as
 * defaults.
 */
using System.Linq;
using JalbeMex.InvAIRLookResources;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// This class supports the Inventor API. It exists in the UI (not context sensitive) layer.
    /// </summary>
    public partial class APISupport
    {
        #region Helper methods

        /// <summary>
        /// This is support for getting inner item in the description field of ribbon item.
        /// </summary>
        RibbonItem GetReferencedControl(RibbonItem item, string strCommandName)
        {
            //Check whether it is ribbondropdown button or ribbonsplitbutton that contains list.
            RibbonListButton listButton = item as RibbonListButton;
            // The casts are tried on the same item, and the first non-null one picks which child
            // collection gets searched.
            RibbonList list = item as RibbonList;
            RibbonMenuItem subMenu = item as RibbonMenuItem;
            // A plain item matches on its own Id. A list, list button or menu item is never
            // matched by its own Id, only through its direct children. string.Compare here is
            // case-sensitive, and two null ids compare equal.
            if (null == listButton && null == list && subMenu == null && string.Compare(item.Id, strCommandName) == 0)
                return item;
            // Only one level of children is searched, so an item nested inside a submenu of a list
            // is not reached.
            if (null != listButton)
            {
                foreach (RibbonItem childItem in listButton.Items)
                {
                    if (string.Compare(childItem.Id, strCommandName) == 0)
                        return childItem;
                }
            }
            else if (null != list)
            {
                foreach (RibbonItem childItem in list.Items)
                {
                    if (string.Compare(childItem.Id, strCommandName) == 0)
                        return childItem;
                }
            }
            else if (null != subMenu)
            {
                foreach (RibbonItem childItem in subMenu.Items)
                {
                    if (string.Compare(childItem.Id, strCommandName) == 0)
                        return childItem;
                }
            }

            // Null tells the caller that neither the item nor any of its direct children carries
            // the requested Id.
            return null;
        }

        /// <summary>
        /// Fills the ref parameters from a single ribbon item. Name, tooltip, description and combo
        /// width are set only when a source value is found. Show-text, large icon, visibility,
        /// pressed, built-in and control type are always assigned.
        /// </summary>
        void GetCommandControlItemInfo(RibbonItem item,
                    ref string displayName,
                    ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed,
                    ref string strTooltip, ref string strDescription, ref int iControlType, ref int iComboWidth)
        {
            // A null item returns at once, so every ref value keeps what the caller passed in.
            if (null == item)
                return;
            //Get display name
            if (item is InvFlowRibbonSplitButton)
            {
                InvFlowRibbonSplitButton splitButton = item as InvFlowRibbonSplitButton;
                // A synchronized split button shows its current item. Its name comes from
                // Current's Name and then its Text. If Current exists but both are empty,
                // displayName is left unchanged and there is no fallback to the button itself.
                if (splitButton.IsSynchronizedWithCurrentItem)
                {
                    if (null != splitButton.Current)
                    {
                        if (!string.IsNullOrEmpty(splitButton.Current.Name))
                            displayName = splitButton.Current.Name;
                        else if (!string.IsNullOrEmpty(splitButton.Current.Text))
                            displayName = splitButton.Current.Text;
                    }
                    else if (!string.IsNullOrEmpty(item.Name))
                        displayName = item.Name;
                    else if (!string.IsNullOrEmpty(item.Text))
                        displayName = item.Text;
                    else if (splitButton.Items.Count > 0)
                    {
                        // Falls back to the first child. Its Text is taken even when empty,
                        // because only null is rejected there.
                        if (!string.IsNullOrEmpty(splitButton.Items[0].Name))
                            displayName = splitButton.Items[0].Name;
                        else if (splitButton.Items[0].Text != null)
                            displayName = splitButton.Items[0].Text;
                    }
                }
                else if (!string.IsNullOrEmpty(item.Name))
                    displayName = item.Name;
                else if (string.IsNullOrEmpty(item.Text))
                {
                    // A non-synchronized split button uses its own Name, then Text, then
                    // TextOverride, and only then the first child's Name or Text.
                    if (string.IsNullOrEmpty(item.TextOverride))
                    {
                        if (splitButton.Items.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(splitButton.Items[0].Name))
                                displayName = splitButton.Items[0].Name;
                            else if (splitButton.Items[0].Text != null)
                                displayName = splitButton.Items[0].Text;
                        }
                    }
                    else
                        displayName = item.TextOverride;
                }
                else
                    displayName = item.Text;
            }
            else if (!string.IsNullOrEmpty(item.Name))
                displayName = item.Name;
            else if (string.IsNullOrEmpty(item.Text))
            {
                // Only galleries and application menu items get a fallback here, when Name and
                // Text are both empty. For any other item type displayName stays as passed in.
                if (item is InvFlowRibbonGallery)
                {
                    InvFlowRibbonGallery galleryItem = item as InvFlowRibbonGallery;
                    // The gallery's first element is read as a RibbonItem, and its Text becomes
                    // the display name.
                    if (galleryItem.Items.Count > 0 && (galleryItem.Items[0] as RibbonItem).Text != null)
                        displayName = (galleryItem.Items[0] as RibbonItem).Text;
                }
                else if (item is ApplicationMenuItem)
                {
                    ApplicationMenuItem appMenuItem = item as ApplicationMenuItem;
                    // A split application menu item uses TextOverride, or else its first child's
                    // Text. A non-split one leaves displayName unchanged.
                    if (appMenuItem.IsSplit)
                    {
                        if (string.IsNullOrEmpty(appMenuItem.TextOverride))
                        {
                            if (appMenuItem.Items.Count > 0 && appMenuItem.Items[0].Text != null)
                                displayName = appMenuItem.Items[0].Text;
                        }
                        else
                            displayName = appMenuItem.TextOverride;
                    }
                }
            }
            else
                displayName = item.Text;
            //display text
            bShowText = item.ShowText;
            //large icon
            bLargeIcon = item.Size == RibbonItemSize.Large;
            //Command whether is visible
            bVisible = item.IsVisible;
            //tooltip
            if (item.ToolTip != null)
            {
                // A RibbonToolTip contributes its Command property rather than its displayed text.
                // Any other tooltip object is converted with ToString.
                if (item.ToolTip is RibbonToolTip)
                {
                    RibbonToolTip toolTip = item.ToolTip as RibbonToolTip;
                    strTooltip = toolTip.Command;
                }
                else
                    strTooltip = item.ToolTip.ToString();
            }
            else if (item is InvFlowRibbonSplitButton)
            {
                InvFlowRibbonSplitButton splitButton = item as InvFlowRibbonSplitButton;
                if (splitButton.IsSynchronizedWithCurrentItem)
                {
                    // When Current exists but has no tooltip, the first child is not consulted and
                    // strTooltip stays unchanged.
                    if (splitButton.Current != null)
                    {
                        if (splitButton.Current.ToolTip != null)
                        {
                            if (splitButton.Current.ToolTip is RibbonToolTip)
                            {
                                RibbonToolTip toolTip = splitButton.Current.ToolTip as RibbonToolTip;
                                strTooltip = toolTip.Command;
                            }
                            else
                                strTooltip = splitButton.Current.ToolTip.ToString();
                        }
                    }
                    else if (splitButton.Items.Count > 0 && splitButton.Items[0].ToolTip != null)
                    {
                        // This path is reached only when there is no current item, so the first
                        // child stands in for it.
                        if (splitButton.Items[0].ToolTip is RibbonToolTip)
                        {
                            RibbonToolTip toolTip = splitButton.Items[0].ToolTip as RibbonToolTip;
                            strTooltip = toolTip.Command;
                        }
                        else
                            strTooltip = splitButton.Items[0].ToolTip.ToString();
                    }
                }
            }
            //Description
            if (string.IsNullOrEmpty(item.Description))
            {
                // Same borrowing rule as the tooltip. Only synchronized split buttons take the
                // description of their current item, or of their first child when there is no
                // current item.
                if (item is InvFlowRibbonSplitButton)
                {
                    InvFlowRibbonSplitButton splitButton = item as InvFlowRibbonSplitButton;
                    if (splitButton.IsSynchronizedWithCurrentItem)
                    {
                        if (splitButton.Current != null)
                        {
                            if (!string.IsNullOrEmpty(splitButton.Current.Description))
                                strDescription = splitButton.Current.Description;
                        }
                        else if (splitButton.Items.Count > 0 && splitButton.Items[0].Description != null)
                            strDescription = splitButton.Items[0].Description;
                    }
                }
            }
            else
                strDescription = item.Description;

            //Control type
            iControlType = GetRibbonCommandItemType(item);
            //Pressed/Checked
            RibbonCommandItem commandItem = item as RibbonCommandItem;
            // Pressed is true only for a checkable command item that is checked. Non-command items
            // and non-checkable ones always report false.
            if (null != commandItem && commandItem.IsCheckable)
                bPressed = commandItem.IsChecked;
            else
                bPressed = false;
            //Whether is buildin control or api created
            bIsBuildin = !InvControls.GetIsAPICreated(item);

            // The width is copied only for combo boxes with a non-negative FlowWidth. For example,
            // a FlowWidth of -1 leaves iComboWidth at the caller's value.
            InvFlowRibbonComboBox combo = item as InvFlowRibbonComboBox;
            if (combo != null && combo.FlowWidth >= 0)
                iComboWidth = combo.FlowWidth;
        }
        #endregion

        /// <summary>
        /// Gets ribbon uicontrol item information.
        /// </summary>
        /// <param name="importArg">
        /// 1) strRibbonId -[IN ,Optional] the id of the ribbon contains the item.
        /// 2) strTabId - [IN][Optional], The tab Id to be operated, If it is empty or invalid, this operation return fails.
        /// 3) strPanelId - [IN][Optional], The panel id to be changed. If it is valid and not empty, then the panel will be changed; otherwise the tab will be changed.
        /// 4) bVisible - false, [Out]
        /// 5) strClientId, [Out]
        /// 6) strDisplayName - strTabId, [Out]
        /// 7) IsDocked - true, [Out]
        /// 8) IsActive - false, [Out]
        /// 9) IsContextual - false, [Out]
        /// </param>
        public bool GetRibbonItemInfo(string strRibbonId, string tabId, string panelId,
            ref bool bVisible, ref string clientId, ref string displayName, ref bool bDocked, ref bool bActive, ref bool bContextual)
        {
            //Get the target
            InvFlowRibbonControl ribCtrl =  this.GetRibbon(strRibbonId);
            // GetRibbon resolves the ribbon id. Without a ribbon there is nothing to look up, so
            // the call fails.
            if (null == ribCtrl)
                return false;
            // The tab must be an InvFlowRibbonTab. A tab of any other type turns into null here
            // and the call returns false.
            InvFlowRibbonTab tab = ribCtrl.FindTab(tabId) as InvFlowRibbonTab;
            if (null == tab)
                return false;
            // An empty panelId means the tab itself is reported. Otherwise the named panel is
            // reported, and a missing panel is a failure.
            if (string.IsNullOrEmpty(panelId))
            {
                bVisible = tab.IsVisible;
                displayName = tab.Title;
                // Tabs have no floating state here, so they are always reported as docked.
                bDocked = true;
                bActive = tab.IsActive;
                clientId = InvControls.GetClientId(tab);
                bContextual = tab.IsContextualTab;
            }
            else
            {
                // The panel must be an InvFlowRibbonPanel for its floating state and Source title
                // to be read.
                InvFlowRibbonPanel panel = tab.FindPanel(panelId) as InvFlowRibbonPanel;
                if (null == panel)
                    return false;
                bVisible = panel.IsVisible;
                bDocked = !panel.IsFloating;
                // Panels always report inactive, and bContextual is not written for panels, so it
                // keeps the caller's value.
                bActive = false;
                // The title comes from the panel's Source, not from the panel object.
                displayName = panel.Source.Title;
                clientId = InvControls.GetClientId(panel);
            }
            return true;
        }

        /// <summary>
        /// Set ribbon uicontrol item information.
        /// </summary>
        /// <param name="importArg">
        /// 1) strRibbonId -[IN ,Optional] the id of the ribbon contains the item.
        /// 2) strTabId - [IN][Optional], The tab Id to be operated, If it is empty or invalid, this operation return fails.
        /// 3) strPanelId - [IN][Optional], The panel id to be operated. If it is valid and not empty, then the panel will be changed;
        ///     otherwise the tab will be changed.
        /// 5) bVisible - false, [IN]
        /// 7) IsDocked - true, [IN]
        /// 8) IsActive - false, [IN]
        /// 9) IsContextual - false, [IN]
        /// </param>
        public bool SetRibbonItemInfo(string strRibbonId, string tabId, string panelId,
            bool bVisible,  bool bDocked, bool bActive, bool bContextual)
        {
            //Get the target
            InvFlowRibbonControl ribCtrl = GetRibbon(strRibbonId);
            // Lookup mirrors GetRibbonItemInfo. A missing ribbon or tab returns false before
            // anything is changed.
            if (null == ribCtrl)
                return false;
            InvFlowRibbonTab tab = ribCtrl.FindTab(tabId) as InvFlowRibbonTab;
            if (null == tab)
                return false;
            if (string.IsNullOrEmpty(panelId))
            {
                // Each property is written only when it differs from the requested value, so an
                // unchanged value is never reassigned.
                if (tab.IsVisible != bVisible)
                {
                    tab.IsVisible = bVisible;
                    // Forced-off is set true only when the tab is being shown and has no available
                    // panels. Hiding a tab, or showing one that has panels, passes false.
                    InvControls.SetForcedOff(tab, bVisible && !tab.HasAvailablePanels);
                }
                if (tab.IsActive != bActive)
                    tab.IsActive = bActive;
                if (tab.IsContextualTab != bContextual)
                    tab.IsContextualTab = bContextual;
            }
            else
            {
                // The panel is cast to FlowRibbonPanel here, not InvFlowRibbonPanel as in the
                // getter. bActive and bContextual are ignored on this branch.
                FlowRibbonPanel panel = tab.FindPanel(panelId) as FlowRibbonPanel;
                if (null == panel)
                    return false;
                if (panel.IsVisible != bVisible)
                    panel.IsVisible = bVisible;
                // Docked and floating are opposites, so equal values mean a mismatch. For example,
                // bDocked true with IsFloating true sets IsFloating to false.
                if (panel.IsFloating == bDocked)
                    panel.IsFloating = !bDocked;
            }
            return true;
        }


        /// <summary>
        /// Gets information about the UI command controls in windows explorer.
        /// </summary>
        /// <param name="importArg">
        ///  1) strParentItemId - May be empty if a top level item. 
        ///  2) strChildItemId - May be empty if a top level item.
        /// </param>
        public bool GetFileBrowserCommandItemInfo(string ParentItemId, string childItemId,
                ref string displayName, ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed,
                ref string strTooltip, ref string strDescription, ref int iControlType, ref int iComboWidth)
        {
            // The parent id is required even though the parameter notes call it optional. An empty
            // one fails immediately.
            if (string.IsNullOrEmpty(ParentItemId))
                return false;

            RibbonItem item = null;
            // Only the top-level entries of the application menu are compared, using GetControlId
            // rather than Id.
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            foreach (RibbonItem ribbonItem in appMenu.MenuContent.Items)
            {
                if (null != ribbonItem && string.Compare(ParentItemId, GetControlId(ribbonItem)) == 0)
                {
                    // With no child id the matched top-level entry is the result, and the scan
                    // stops.
                    if (string.IsNullOrEmpty(childItemId))
                    {
                        item = ribbonItem;
                        break;
                    }
                    //Need to find a child
                    ApplicationMenuItem appParent = ribbonItem as ApplicationMenuItem;
                    // Children are read from the parent as an ApplicationMenuItem, so the parent
                    // is expected to be one when a child id is given.
                    RibbonItemCollection children = appParent.Items;
                    foreach (RibbonItem childItem in children)
                    {
                        if (null != childItem && string.Compare(childItemId, GetControlId(childItem)) == 0)
                        {
                            item = childItem;
                            // This break leaves only the inner loop. The outer scan continues, so
                            // a later top-level entry with the same id and a matching child would
                            // replace this result.
                            break;
                        }
                    }
                }
            }
            if (null == item)
                return false;

            // The shared filler reads every property from the found item. This method only has to
            // locate it.
            GetCommandControlItemInfo(item,
                 ref displayName, ref bShowText, ref bLargeIcon, ref bVisible, ref bIsBuildin, ref bPressed, ref strTooltip, ref strDescription,
                 ref iControlType, ref iComboWidth);

            return true; 
        }


        /// <summary>
        /// Gets information about the UI command controls in the help menu.
        /// </summary>
        /// <param name="importArg">
        ///  1) strParentItemId - May be empty if a top level item. 
        ///  2) strChildItemId - May be empty if a top level item.
        /// </param>
        public bool GetHelpCommandItemInfo(string ParentItemId, string childItemId, 
                ref string displayName, ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed,
                ref string strTooltip, ref string strDescription, ref int iControlType, ref int iComboWidth)
        {
            // Same rule as the file browser lookup: a parent id is required.
            if (string.IsNullOrEmpty(ParentItemId))
                return false;

            RibbonItem item = null;
            // The help button is read as a RibbonListButton, and its items are the top level of
            // the search.
            RibbonItemCollection itemCol = (ComponentManager.HelpButton as RibbonListButton).Items;
            foreach (RibbonItem ribbonItem in itemCol)
            {
                if (null != ribbonItem && string.Compare(ParentItemId, GetControlId(ribbonItem)) == 0)
                {
                    if (string.IsNullOrEmpty(childItemId))
                    {
                        item = ribbonItem;
                        break;
                    }
                    //Need to find a child
                    RibbonMenuItem appParent = ribbonItem as RibbonMenuItem; 
                    RibbonItemCollection children = appParent.Items;
                    foreach (RibbonItem childItem in children)
                    {
                        if (null != childItem && string.Compare(childItemId, GetControlId(childItem)) == 0)
                        {
                            item = childItem;
                            // As in the application menu lookup, only the inner loop ends here,
                            // and later top-level entries are still compared.
                            break;
                        }
                    }
                }
            }
            if (null == item)
                return false;

            GetCommandControlItemInfo(item,
                 ref displayName, ref bShowText, ref bLargeIcon, ref bVisible, ref bIsBuildin, ref bPressed, ref strTooltip, ref strDescription,
                 ref iControlType, ref iComboWidth);

            return true; 
        }

        /// <summary>
        /// Finds a direct child by control id under a split button, combo box, gallery or checklist
        /// button. A parent of any other type, or a null parent, yields null.
        /// </summary>
        RibbonItem GetChildItem(RibbonItem parentRibbonItem, string childItemId)
        {
            // The casts are checked in order, and the first non-null one decides which collection
            // is searched.
            InvFlowRibbonSplitButton splitP = parentRibbonItem as InvFlowRibbonSplitButton; 
            InvFlowRibbonComboBox comboPRef = parentRibbonItem as InvFlowRibbonComboBox; 
            InvFlowRibbonGallery ribbonPGallery = parentRibbonItem as InvFlowRibbonGallery; 
            InvFlowRibbonChecklistButton dropDownParent = parentRibbonItem as InvFlowRibbonChecklistButton;
            if (null != splitP)
            {
                foreach (RibbonItem childItem in splitP.Items)
                {
                    // Children are matched through GetControlId. GetReferencedControl compares the
                    // raw Id property instead.
                    if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                        return childItem;
                }
            }
            else if (null != comboPRef)
            {
                foreach (RibbonItem childItem in comboPRef.Items)
                {
                    if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                        return childItem;
                }
            }
            else if (null != ribbonPGallery)
            {
                foreach (RibbonItem childItem in ribbonPGallery.Items)
                {
                    if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                        return childItem;
                }
            }
            else if (null != dropDownParent)
            {
                foreach (RibbonItem childItem in dropDownParent.Items)
                {
                    if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                        return childItem;
                }
            }
            // Null also covers a supported parent whose children have no matching id.
            return null;
        }

        /// <summary>
        /// Gets information about the UI command controls in QAT.
        /// </summary>
        /// <param name="importArg">
        /// 1) strRibbonId - the id of the ribbon contains the item.
        ///  2) strParentItemId - May be empty if a top level item. 
        ///  3) strChildItemId - May be empty if a top level item.
        /// </param>
        public bool GetQatCommandItemInfo(string ribbonId, string ParentItemId, string childItemId,
                ref string displayName, ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed,
                ref string strTooltip, ref string strDescription, ref int iControlType, ref int iComboWidth)
        {
            // Both the ribbon id and the parent id are required, because the QAT source is chosen
            // per ribbon.
            if (string.IsNullOrEmpty(ribbonId) || string.IsNullOrEmpty(ParentItemId))
                return false;

            RibbonItem item = null;
            // QATUtil supplies the quick access toolbar contents for the given ribbon, and those
            // items form the top level of the search.
            QuickAccessToolBarSource source = QATUtil.GetQatSource(ribbonId);
            RibbonItemCollection items = source.Items;
            foreach (RibbonItem ribbonItem in items)
            {
                // Unlike the menu lookups, the first top-level match ends the scan whether or not
                // its child is found.
                if (string.Compare(ParentItemId, GetControlId(ribbonItem)) == 0)
                {
                    if (string.IsNullOrEmpty(childItemId))
                    {
                        item = ribbonItem;
                        break;
                    }

                    // Child lookup is delegated to GetChildItem, so only children of split
                    // buttons, combo boxes, galleries and checklist buttons can be found.
                    item = GetChildItem(ribbonItem, childItemId);
                    break;
                }
            }
            if (null == item)
                return false;

            GetCommandControlItemInfo(item,
                 ref displayName, ref bShowText, ref bLargeIcon, ref bVisible, ref bIsBuildin, ref bPressed, ref strTooltip, ref strDescription,
                 ref iControlType, ref iComboWidth);

            return true; 
        }

        /// <summary>
        /// Gets the uicontrol item information from any context(application menu, ribbon, qat and dropdown list toolbar item).
        /// It will search all ribbons.
        /// </summary>
        /// <param name="importArg">
        ///  1) strItemId - Item id. 
        /// </param>
        public bool GetRandomCommandItemInfo(string strItemId,
            ref string displayName, ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed,
            ref string strTooltip, ref string strDescription, ref int iControlType,  ref int iComboWidth)
        {
            // Searches in a fixed order: the application menu first, then for each ribbon its QAT
            // and then its panels. An id present in more than one place resolves to the first one
            // found.
            if (string.IsNullOrEmpty(strItemId))
                return false;

            RibbonItem item = null;
            //1, application menu
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            foreach (RibbonItem ribbonItem in appMenu.MenuContent.Items)
            {
                // Top-level entries that aren't ApplicationMenuItem are skipped entirely.
                ApplicationMenuItem appMenuItem = ribbonItem as ApplicationMenuItem;
                if (null != appMenuItem)
                {
                    if (string.Compare(strItemId, GetControlId(appMenuItem)) == 0)
                    {
                        item = ribbonItem;
                        break;
                    }
                    // Children are searched only for split application menu items. Non-split items
                    // are matched by their own id only.
                    if (appMenuItem.IsSplit)
                    {
                        RibbonItemCollection children = appMenuItem.Items;
                        foreach (RibbonItem aitem in children)
                        {
                            ApplicationMenuItem childAppMenuItem = aitem as ApplicationMenuItem;
                            if (null != appMenuItem && string.Compare(strItemId, GetControlId(childAppMenuItem)) == 0)
                            {
                                item = aitem;
                                break;
                            }
                        }
                    }
                    // Stops the application menu scan as soon as a child match has been recorded.
                    if (null != item)
                        break;
                }
             }
            //2, Qats
            if (null == item)
            foreach (string ribbonId in this.Ribbons.Keys)            
            {
                // Each ribbon's QAT is searched before that ribbon's panels, and before any later
                // ribbon.
                QuickAccessToolBarSource qatSrc = QATUtil.GetQatSource(ribbonId);
                RibbonItemCollection items = qatSrc.Items;
                foreach (RibbonItem qatItem in items)
                {
                    // GetReferencedControl also looks one level into lists, list buttons and menu
                    // items on the QAT. It compares raw Id values, not GetControlId.
                    RibbonItem findItem = GetReferencedControl(qatItem, strItemId);
                    if (null != findItem)
                    {
                        item =  findItem;
                        break;
                    }
                }
                // A QAT hit ends the whole ribbon loop, so the panel search below is skipped.
                if (null != item)
                    break;  //break foreach ribbon id
                //3, Panel
                InvFlowRibbonControl ribbon = this.Ribbons[ribbonId];
                // Before walking panels by hand, the ribbon's own FindItem is tried with the id.
                if (null != ribbon)
                {
                    RibbonItem panelItem = ribbon.FindItem(strItemId, false);
                    if (null != panelItem)
                    {
                        item =  panelItem;
                        // This break exits the ribbon loop directly, because it sits outside the
                        // tab and panel loops.
                        break;
                    }
                    // The fallback walks every tab and panel. It applies GetReferencedControl to
                    // each flow item so that children of lists and menu items are reached as well.
                    foreach (RibbonTab tab in ribbon.Tabs)
                    {
                        foreach (RibbonPanel panel in tab.Panels)
                        {
                            // The enumerator is reset before the first MoveNext so iteration
                            // starts from the panel's first flow item.
                            RibbonItemEnumerator itemEnumerator = FlowRibbonPanel.GetFlowItemEnumerator(panel);
                            itemEnumerator.Reset();
                            while (itemEnumerator.MoveNext())
                            {
                                panelItem = GetReferencedControl(itemEnumerator.Current, strItemId);
                                if (null != panelItem)
                                {
                                    item = panelItem;
                                    break;
                                }
                            }
                            // The found flag is checked at each loop level in turn, so panel, tab
                            // and ribbon loops all stop on the first match.
                            if (null != item)
                                break;  //break foreach panel
                       }
                       if (null != item)
                            break;  //break foreach tab
                  }
                  // Ends the ribbon loop once a panel search has produced a match.
                  if (null != item)
                    break;  //break foreach ribbon control
                }
            }
            if (null == item)
                return false;

            // Whichever source supplied the item, the same filler reports its properties.
            GetCommandControlItemInfo(item,
                 ref displayName, ref bShowText, ref bLargeIcon, ref bVisible, ref bIsBuildin, ref bPressed, ref strTooltip, ref strDescription,
                 ref iControlType, ref iComboWidth);

            return true;
        }

        /// <summary>
        /// Gets information about the UI command controls in the ribbon.
        /// </summary>
        /// <param name="importArg">
        /// 1) strRibbonId -[IN ,Optional] the id of the ribbon contains the item.
        ///  2) strTabId - [IN][Optional], The tab Id to be operated, If it is empty or invalid, this operation return fails.
        ///  3) strPanelId - [IN][Optional], The panel id to be changed. If it is valid and not empty, then the panel will be changed; 
        ///         otherwise the tab will be changed.
        ///  4) strParentItemId - May be empty if a top level item. 
        ///  5) strChildItemId - May be empty if a top level item.
        /// </param>
        public bool GetRibbonCommandItemInfo(string strRibbonId, string tabId, string panelId, string parentItemId, string childItemId, 
            ref string displayName, ref bool bShowText, ref bool bLargeIcon, ref bool bVisible, ref bool bIsBuildin, ref bool bPressed, 
            ref string strTooltip, ref string strDescription, ref int iControlType,  ref int iComboWidth)
        {
            //Get the ribbon
            InvFlowRibbonControl ribCtrl =  this.GetRibbon(strRibbonId);
            // A missing ribbon, tab or panel fails, so unlike the tab-level getter a panel id is
            // effectively required here.
            if (null == ribCtrl)
                return false;
            RibbonItem item = null;
            // FindTab and FindPanel are used without casting, so any tab or panel type is
            // accepted.
            RibbonTab tab = ribCtrl.FindTab(tabId);
            if (null == tab)
                return false;
            RibbonPanel panel = tab.FindPanel(panelId);
            if (null == panel)
                return false;
            // Items are reached through the panel's flow item enumerator, which both branches
            // below walk from the start.
            RibbonItemEnumerator itemEnumerator = FlowRibbonPanel.GetFlowItemEnumerator(panel);

            // With no child id, the parent id names the item itself, and the first flow item with
            // that control id is the result.
            if (string.IsNullOrEmpty(childItemId))
            {
                itemEnumerator.Reset();
                while (itemEnumerator.MoveNext())
                {
                    RibbonItem ribbonItem = itemEnumerator.Current;
                    if (string.Compare(parentItemId, GetControlId(ribbonItem)) == 0)
                    {
                        item = ribbonItem;
                        break;
                    }
                }
            }
            else
            {
                // Stays null if no flow item matches the parent id. GetChildItem then returns null
                // and the call fails.
                RibbonItem parentRibbonItem = null;
                itemEnumerator.Reset();
                while (itemEnumerator.MoveNext())
                {
                    RibbonItem ribbonItem = itemEnumerator.Current;
                    if (string.Compare(parentItemId, GetControlId(ribbonItem)) == 0)
                    {
                        parentRibbonItem = ribbonItem;
                        break;
                    }
                }
                // The child is searched only under the first matching parent, using the container
                // types GetChildItem supports.
                item = GetChildItem(parentRibbonItem, childItemId);
            }
            if (null == item)
                return false;

            // The shared filler fills the ref values only once an item has been found.
            GetCommandControlItemInfo(item,
                 ref displayName, ref bShowText, ref bLargeIcon, ref bVisible, ref bIsBuildin, ref bPressed, ref strTooltip, ref strDescription,
                 ref iControlType, ref iComboWidth);

            return true; 
        }
    }
}
