/*
 * Reads the host application's ribbon, quick-access toolbar, application menu and help menu, and
 * reports what they contain as two parallel ref arrays: one of item ids and one of integer type
 * codes, with a success flag as the return value. The listing methods pick a container from the
 * ids given (a tab, panel, menu entry or toolbar command). They either list its direct items or,
 * when a command id is given, pass the matched item to GetChildItems to list its sub-items. The
 * referenced-control methods instead count how many places hold a given command, adding to a count
 * and a type passed by ref across every item visited, and then fill both arrays with that many
 * copies of the command id and type. Ids come from GetControlId and types from
 * GetRibbonCommandItemType, except for tabs, panels, separators and placeholders, which get the
 * fixed codes declared at the top of the class.
 */
using System;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;
using JalbeMex.InvAIRLookResources;
namespace JalbeMex.InvAIRLookContent
{
    public partial class APISupport
    {
        /// <summary>
        /// Fixed type codes written into arrTypes for the entries that are not resolved through
        /// GetRibbonCommandItemType: tabs, panels, separators and flow placeholders.
        /// </summary>
        private const int RibbonTabCommandItemType = 1;
        private const int RibbonPanelCommandItemType = 2;
        private const int SeparatorCommandItemType = 16;
        private const int PlaceHolderCommandItemType = 19;

        #region FileBrowser

        /// <summary>
        /// Lists application menu entries. With no commandId it lists the top-level separators and
        /// menu items; otherwise it lists the children of the top-level menu item whose control id
        /// equals commandId. Each branch counts matching items first and fills them in a second
        /// pass, so the arrays are sized exactly, and other item kinds are skipped in both passes.
        /// Returns true even when no item matches; in that case the arrays passed in are not
        /// reassigned.
        /// </summary>
        public bool GetFileBrowserItems(string commandId, ref string[] arrItems, ref int[] arrTypes)
        {
            var menu = ComponentManager.ApplicationMenu;
            int count = 0;

            // A null or empty commandId selects the top level of the menu.
            if (string.IsNullOrEmpty(commandId))
            {
                foreach (RibbonItem ribbonItem in menu.MenuContent.Items)
                {
                    if (ribbonItem is RibbonSeparator || ribbonItem is ApplicationMenuItem)
                    {
                        count++;
                    }
                }
                arrItems = new string[count];
                arrTypes = new int[count];

                // The counter is reset so it now serves as the write index; the fill loop must
                // accept exactly the item kinds the counting loop counted, or the index would run
                // past the arrays.
                count = 0;
                foreach (RibbonItem ribbonItem in menu.MenuContent.Items)
                {
                    RibbonSeparator ribbonSeaparator = ribbonItem as RibbonSeparator;
                    if (ribbonSeaparator != null)
                    {
                        // A separator without an id is reported as an empty string rather than
                        // null.
                        if (ribbonSeaparator.Id != null)
                        {
                            arrItems[count] = ribbonSeaparator.Id;
                        }
                        else
                        {
                            arrItems[count] = "";
                        }
                        arrTypes[count++] = SeparatorCommandItemType;
                    }
                    else
                    {
                        ApplicationMenuItem ribbonCommandItem = ribbonItem as ApplicationMenuItem;
                        if (ribbonCommandItem != null)
                        {
                            arrItems[count] = GetControlId(ribbonItem);
                            arrTypes[count++] = GetRibbonCommandItemType(ribbonCommandItem);
                        }
                    }
                }
            }
            else
            {
                // Only an application menu item whose control id equals commandId under a
                // case-sensitive comparison, and which has sub-items, is expanded; a matching item
                // without children is passed over.
                foreach (RibbonItem ribbonItem in menu.MenuContent.Items)
                {
                    ApplicationMenuItem ribbonCommand = ribbonItem as ApplicationMenuItem;
                    if (ribbonCommand != null)
                    {
                        String itemId = GetControlId(ribbonItem);
                        if (String.Compare(itemId, commandId) == 0 && ribbonCommand.HasItems)
                        {
                            var itemCount = ribbonCommand.Items;

                            foreach (RibbonItem item in itemCount)
                            {
                                if (item is RibbonSeparator || item is ApplicationMenuItem)
                                {
                                    count++;
                                }
                            }
                            arrItems = new string[count];
                            arrTypes = new int[count];

                            count = 0;
                            foreach (RibbonItem item in itemCount)
                            {
                                RibbonSeparator ribbonSeaparator = item as RibbonSeparator;
                                if (ribbonSeaparator != null)
                                {
                                    if (ribbonSeaparator.Id != null)
                                    {
                                        arrItems[count] = ribbonSeaparator.Id;
                                    }
                                    else
                                    {
                                        arrItems[count] = "";
                                    }
                                    arrTypes[count++] = SeparatorCommandItemType;
                                }
                                else
                                {
                                    ApplicationMenuItem ribbonCommandItem = item as ApplicationMenuItem;
                                    if (ribbonCommandItem != null)
                                    {
                                        arrItems[count] = GetControlId(item);
                                        arrTypes[count++] = GetRibbonCommandItemType(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion FileBrowser
        #region HelpBrowser
        /// <summary>
        /// Works in the same two modes as GetFileBrowserItems, applied to the help button's list.
        /// It lists either the top-level separators and RibbonMenuItem entries, or the children of
        /// the RibbonMenuItem whose control id equals commandId and which has sub-items. Returns
        /// true when nothing matches, leaving the arrays unassigned.
        /// </summary>
        public bool GetHelpItems(string commandId, ref string[] arrItems, ref int[] arrTypes)
        {
            RibbonListButton helpMenu = ComponentManager.HelpButton;
            RibbonItemCollection menuItems = helpMenu.Items;
            int count = 0;

            // A null or empty commandId lists the top-level help entries.
            if (String.IsNullOrEmpty(commandId))
            {
                foreach (RibbonItem ribbonItem in menuItems)
                {
                    if (ribbonItem is RibbonSeparator || ribbonItem is RibbonMenuItem)
                    {
                        count++;
                    }
                }
                arrItems = new string[count];
                arrTypes = new int[count];

                count = 0;
                foreach (RibbonItem ribbonItem in menuItems)
                {
                    RibbonSeparator ribbonSeaparator = ribbonItem as RibbonSeparator;
                    if (ribbonSeaparator != null)
                    {
                        if (ribbonSeaparator.Id != null)
                        {
                            arrItems[count] = ribbonSeaparator.Id;
                        }
                        else
                        {
                            arrItems[count] = "";
                        }
                        arrTypes[count++] = SeparatorCommandItemType;
                    }
                    else if (ribbonItem is RibbonMenuItem)
                    {
                        RibbonMenuItem ribbonCommandItem = ribbonItem as RibbonMenuItem;
                        if (ribbonCommandItem != null)
                        {
                            arrItems[count] = GetControlId(ribbonItem);
                            arrTypes[count++] = GetRibbonCommandItemType(ribbonItem);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Only RibbonMenuItem entries can be matched against commandId; separators at the
                // top level are never expanded.
                foreach (RibbonItem ribbonItem in menuItems)
                {
                    RibbonMenuItem ribbonCommand = ribbonItem as RibbonMenuItem;
                    if (ribbonCommand != null)
                    {
                        String itemId = GetControlId(ribbonItem);
                        if (String.Compare(itemId, commandId) == 0 && ribbonCommand.HasItems)
                        {
                            var itemCount = ribbonCommand.Items;

                            foreach (RibbonItem item in itemCount)
                            {
                                if (item is RibbonSeparator || item is RibbonMenuItem)
                                {
                                    count++;
                                }
                            }
                            arrItems = new string[count];
                            arrTypes = new int[count];

                            count = 0;
                            foreach (RibbonItem item in itemCount)
                            {
                                RibbonSeparator ribbonSeaparator = item as RibbonSeparator;
                                if (ribbonSeaparator != null)
                                {
                                    if (ribbonSeaparator.Id != null)
                                    {
                                        arrItems[count] = ribbonSeaparator.Id;
                                    }
                                    else
                                    {
                                        arrItems[count] = "";
                                    }
                                    arrTypes[count++] = SeparatorCommandItemType;
                                }
                                else if (item is RibbonMenuItem)
                                {
                                    RibbonMenuItem ribbonCommandItem = item as RibbonMenuItem;
                                    if (ribbonCommandItem != null)
                                    {
                                        arrItems[count] = GetControlId(item);
                                        arrTypes[count++] = GetRibbonCommandItemType(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion HelpBrowser
        #region Ribbon
        /// <summary>
        /// Lists the sub-items of a split button, combo box, gallery or checklist button, tested in
        /// that order; any other item returns false and leaves the arrays unassigned. The arrays
        /// are sized from Items.Count, and children that are themselves item containers are not
        /// written.
        /// </summary>
        private bool GetChildItems(RibbonItem ribbonItem, ref string[] arrItems, ref int[] arrTypes)
        {
            int count = 0;
            InvFlowRibbonSplitButton ribbonSplitButton = ribbonItem as InvFlowRibbonSplitButton;
            InvFlowRibbonComboBox ribbonGalleryComboBox = ribbonItem as InvFlowRibbonComboBox;
            InvFlowRibbonGallery ribbonGallery = ribbonItem as InvFlowRibbonGallery;
            InvFlowRibbonChecklistButton ribbonCheckListButton = ribbonItem as InvFlowRibbonChecklistButton;
            // The first cast that succeeds decides which collection supplies the count; the fill
            // chain below tests the same order, so both passes read the same collection.
            if (ribbonSplitButton != null)
            {
                count = ribbonSplitButton.Items.Count;
            }
            else if (ribbonGalleryComboBox != null)
            {
                count = ribbonGalleryComboBox.Items.Count;
            }
            else if (ribbonGallery != null)
            {
                count = ribbonGallery.Items.Count;
            }
            else if (ribbonCheckListButton != null)
            {
                count = ribbonCheckListButton.Items.Count;
            }
            else
            {
                return false;
            }

            // The counter is reused as the write index for the fill loops.
            arrItems = new string[count];
            arrTypes = new int[count];
            count = 0;

            if (ribbonSplitButton != null)
            {
                foreach (RibbonItem ribbonCommand in ribbonSplitButton.Items)
                {
                    // Nested containers are left out of the listing.
                    if (!(ribbonCommand is IInvFlowRibbonItemContainer))
                    {
                        arrItems[count] = GetControlId(ribbonCommand);
                        arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                    }
                }
            }
            else if (ribbonGalleryComboBox != null)
            {
                foreach (RibbonItem ribbonCommand in ribbonGalleryComboBox.Items)
                {
                    if (!(ribbonCommand is IInvFlowRibbonItemContainer))
                    {
                        arrItems[count] = GetControlId(ribbonCommand);
                        arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                    }
                }
            }
            else if (ribbonGallery != null)
            {
                foreach (RibbonItem ribbonCommand in ribbonGallery.Items)
                {
                    if (!(ribbonCommand is IInvFlowRibbonItemContainer))
                    {
                        arrItems[count] = GetControlId(ribbonCommand);
                        arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                    }
                }
            }
            else if (ribbonCheckListButton != null)
            {
                foreach (RibbonItem ribbonCommand in ribbonCheckListButton.Items)
                {
                    if (!(ribbonCommand is IInvFlowRibbonItemContainer))
                    {
                        arrItems[count] = GetControlId(ribbonCommand);
                        arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Lists quick-access toolbar contents for ribbonId. With no commandId every toolbar item
        /// is listed in order; otherwise the first item whose control id equals commandId is passed
        /// to GetChildItems and that result is returned. If no item matches, the method returns
        /// true and the arrays are not assigned.
        /// </summary>
        public bool GetQatItems(string ribbonId, string commandId, ref string[] arrItems, ref int[] arrTypes)
        {

            // Without a ribbon id there is nothing to look up, so the call fails before QATUtil is
            // consulted.
            if (string.IsNullOrEmpty(ribbonId))
            {
                return false;
            }

            Autodesk.Windows.ToolBars.QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(ribbonId);
            if (qatSource == null)
            {
                return false;
            }

            RibbonItemCollection itemCollection = qatSource.Items;

            int count = 0;
            if (String.IsNullOrEmpty(commandId))
            {
                // Every toolbar item is included, so the arrays are sized straight from the
                // collection count with no counting pass.
                arrItems = new string[itemCollection.Count];
                arrTypes = new int[itemCollection.Count];

                foreach (RibbonItem ribbonCommand in itemCollection)
                {
                    arrItems[count] = GetControlId(ribbonCommand);
                    arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                }
            }
            else
            {
                // Only the first toolbar item with a matching control id is examined; the method
                // returns from inside the loop.
                foreach (RibbonItem ribbonCommand in itemCollection)
                {
                    if (String.Compare(GetControlId(ribbonCommand), commandId) == 0)
                    {
                        return GetChildItems(ribbonCommand, ref arrItems, ref arrTypes);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reports whether the separator, matched by id, is followed only by separators up to the
        /// end of itemCollection. Example: in [A, S1, S2] the match at S1 sets the flag, S2 is a
        /// separator, the loop ends and true is returned. In [A, S1, B] the flag set at S1 is
        /// cleared when B is reached, and false is returned.
        /// </summary>
        private bool IsTrailingSeperator(RibbonSeparator separator, RibbonItemCollection itemCollection)
        {
            bool isTrailingSeperator = false;
            bool hasPassedSeparator = false;

            foreach (RibbonItem item in itemCollection)
            {
                //if we've passed the separator we already looked for and the item isn't a separator then break as we have found all the contiguous separator
                if (hasPassedSeparator && !(item is RibbonSeparator))
                {
                    isTrailingSeperator = false;
                    break;
                }

                //when we find the item with the same id as the supplied separator mark the separator as being trailing and that we have passed the separator
                if (String.Equals(item.Id, separator.Id))
                {
                    isTrailingSeperator = true;
                    hasPassedSeparator = true;
                }
            }
            // False when no item carries the separator's id.
            return isTrailingSeperator;
        }
        /// <summary>
        /// Walks the ribbon one level per id supplied. No tabId lists the tabs; a tab without
        /// panelId lists its panels; a panel without commandId lists its commands; a commandId
        /// lists that command's sub-items through GetChildItems. isSlideOut selects which half of
        /// the panel is read, split at the first RibbonPanelBreak. Returns false when the ribbon,
        /// tab, panel or flow panel source cannot be found, or when no command matches.
        /// </summary>
        public bool GetRibbonItems(string strRibbonId, string tabId, string panelId, string commandId, bool isSlideOut, ref string[] arrItems, ref int[] arrTypes)
        {
            InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (ribbon == null)
            {
                return false;
            }

            // Tab listing ignores panelId and commandId; a tab with a null id is reported as an
            // empty string.
            if (String.IsNullOrEmpty(tabId))
            {
                RibbonTabCollection tabs = ribbon.Tabs;
                arrItems = new string[tabs.Count];
                arrTypes = new int[tabs.Count];

                int count = 0;
                foreach (RibbonTab aTab in tabs)
                {
                    arrItems[count] = (aTab.Id != null) ? aTab.Id : "";
                    arrTypes[count++] = RibbonTabCommandItemType;
                }
                return true;
            }

            RibbonTab tab = ribbon.FindTab(tabId);
            if (tab != null)
            {
                if (String.IsNullOrEmpty(panelId))
                {
                    // Panels are reported by their source's id, with null mapped to an empty
                    // string.
                    RibbonPanelCollection panels = tab.Panels;
                    arrItems = new string[panels.Count];
                    arrTypes = new int[panels.Count];

                    int count = 0;
                    foreach (RibbonPanel panel in panels)
                    {
                        arrItems[count] = (panel.Source.Id != null) ? panel.Source.Id : "";
                        arrTypes[count++] = RibbonPanelCommandItemType;
                    }
                    return true;
                }

                RibbonPanel currentPanel = tab.FindPanel(panelId);

                if (currentPanel == null)
                {
                    return false;
                }
                // The walk depends on OriginalItems, which only a flow panel source exposes here,
                // so any other source fails the call.
                FlowRibbonPanelSource currentPanelSource = currentPanel.Source as FlowRibbonPanelSource;

                if (currentPanelSource == null)
                {
                    return false;
                }

                RibbonItemCollection originalItems = currentPanelSource.OriginalItems;

                // The collection gathers the filtered, flattened items first, so the arrays can be
                // sized from its count afterwards.
                RibbonItemCollection trimmedItemCollection = new RibbonItemCollection();
                if (String.IsNullOrEmpty(commandId))
                {

                    // isStartingSlideOut turns true at the first RibbonPanelBreak and never turns
                    // back. Items before the break form the main part; the break and everything
                    // after it form the slide-out part. Example: for [A, Break, B], isSlideOut
                    // false considers only A, while isSlideOut true considers Break and B.
                    bool isStartingSlideOut = false;
                    foreach (RibbonItem item in originalItems)
                    {
                        if (item is RibbonPanelBreak)
                        {
                            isStartingSlideOut = true;
                        }
                        if (isStartingSlideOut == isSlideOut)
                        {
                            if (item is RibbonSeparator)
                            {
                                // Flow placeholders, and separators followed only by separators to
                                // the end of OriginalItems, are dropped; other separators are kept
                                // as list entries.
                                if (!FlowRibbonPanelSource.IsFlowPlaceHolder((RibbonSeparator)item) && !IsTrailingSeperator((RibbonSeparator)item, originalItems))
                                {
                                    trimmedItemCollection.Add((RibbonSeparator)item);
                                }
                            }
                            else if (item is RibbonRowPanel)
                            {
                                // Row panels are flattened: their children are listed in place of
                                // the row, without separators and nested containers.
                                RibbonRowPanel row = item as RibbonRowPanel;
                                if (row != null)
                                {
                                    foreach (RibbonItem subItem in row.Items)
                                    {
                                        if (!InvFlowRibbonUtil.IsSeparator(subItem) && !(subItem is IInvFlowRibbonItemContainer))
                                        {
                                            trimmedItemCollection.Add(subItem);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                RibbonItem actualItem = null;
                                // A flow placeholder is replaced by the ribbon item it hosts, so
                                // the hosted item is what gets filtered and reported.
                                if (item is FlowRibbonPlaceHolder)
                                {
                                    actualItem = ((FlowRibbonPlaceHolder)item).ActualFlowItem.HostedRibbonItem;
                                }
                                else
                                {
                                    actualItem = item;
                                }

                                if (!InvFlowRibbonUtil.IsSeparator(actualItem) && !(actualItem is IInvFlowRibbonItemContainer))
                                {
                                    trimmedItemCollection.Add(actualItem);
                                }
                            }
                        }
                    }

                    // The filtered collection decides the array size; the loop below turns each
                    // entry into an id and a type code.
                    arrItems = new string[trimmedItemCollection.Count];
                    arrTypes = new int[trimmedItemCollection.Count];

                    int count = 0;
                    foreach (RibbonItem ribbonItem in trimmedItemCollection)
                    {
                        if (ribbonItem != null)
                        {
                            if (ribbonItem is RibbonSeparator)
                            {
                                RibbonSeparator ribbonSeaparator = ribbonItem as RibbonSeparator;
                                if (ribbonSeaparator != null)
                                {
                                    if (ribbonSeaparator.Id != null)
                                    {
                                        arrItems[count] = ribbonSeaparator.Id;
                                    }
                                    else
                                    {
                                        arrItems[count] = "";
                                    }
                                    // Kept separators carry the separator type code, never one
                                    // from GetRibbonCommandItemType.
                                    arrTypes[count++] = SeparatorCommandItemType;
                                }
                                continue;
                            }
                            else if (ribbonItem is FlowRibbonPlaceHolder)
                            {
                                // A flow placeholder entry is reported by its own id with the
                                // placeholder type code, not through GetControlId.
                                FlowRibbonPlaceHolder ribbonPlaceholdeer = ribbonItem as FlowRibbonPlaceHolder;
                                if (ribbonPlaceholdeer != null)
                                {
                                    if (ribbonPlaceholdeer.Id != null)
                                    {
                                        arrItems[count] = ribbonPlaceholdeer.Id;
                                    }
                                    else
                                    {
                                        arrItems[count] = "";
                                    }
                                    arrTypes[count++] = PlaceHolderCommandItemType;
                                }
                                continue;
                            }
                            else if (!InvFlowRibbonUtil.IsSeparator(ribbonItem) && !(ribbonItem is IInvFlowRibbonItemContainer))
                            {
                                RibbonItem ribbonCommand = ribbonItem as RibbonItem;

                                if (ribbonCommand == null)
                                {
                                    return false;
                                }
                                arrItems[count] = GetControlId(ribbonCommand);
                                arrTypes[count++] = GetRibbonCommandItemType(ribbonCommand);
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    // Searches the selected half of the panel for commandId, both among the direct
                    // children of row panels and among standalone items. The first match is passed
                    // to GetChildItems and its result is returned.
                    bool isStartingSlideOut = false;
                    foreach (RibbonItem ribbonItem in originalItems)
                    {
                        if (ribbonItem is RibbonPanelBreak)
                        {
                            isStartingSlideOut = true;
                        }
                        if (isStartingSlideOut == isSlideOut)
                        {
                            RibbonRowPanel currentRow = null;
                            if (ribbonItem is RibbonRowPanel)
                            {
                                currentRow = (RibbonRowPanel)ribbonItem;
                            }
                            if (currentRow != null)
                            {
                                // Only the direct children of a row are compared; the row itself
                                // is never matched.
                                foreach (RibbonItem item in currentRow.Items)
                                {
                                    if (String.Compare(GetControlId(item), commandId) == 0)
                                    {
                                        return GetChildItems(item, ref arrItems, ref arrTypes);
                                    }
                                }
                            }
                            else if (!InvFlowRibbonUtil.IsSeparator(ribbonItem) && !(ribbonItem is IInvFlowRibbonItemContainer))
                            {
                                RibbonItem ribbonCommand = ribbonItem as RibbonItem;

                                if (ribbonCommand == null)
                                {
                                    return false;
                                }
                                if (String.Compare(GetControlId(ribbonCommand), commandId) == 0)
                                {
                                    return GetChildItems(ribbonCommand, ref arrItems, ref arrTypes);
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the tab is not found or when no item in the selected half matches
            // commandId.
            return false;
        }

        /// <summary>
        /// Adds to iCount and sets iType for each place where this item holds strCommandName, so
        /// callers can run it over many items and read the totals afterwards. With a parent
        /// command, it looks only inside split buttons, galleries and checklist buttons whose
        /// control id equals strParentCommand. Without one, it compares the item's own id, first
        /// mapped through GlobalCommandHandler.TranslateCommandId when the id is a key of
        /// s_idDictionary. bFoundInSimpleButton limits plain items to one count across the whole
        /// walk.
        /// </summary>
        private void GetReferencedControls(RibbonItem item, string strParentCommand, string strCommandName, ref int iCount, ref int iType, ref bool bFoundInSimpleButton)
        {
            if (item == null)
            {
                return;
            }

            InvFlowRibbonSplitButton ribbonSplitButton = item as InvFlowRibbonSplitButton;
            InvFlowRibbonGallery ribbonGallery = item as InvFlowRibbonGallery;
            InvFlowRibbonChecklistButton ribbonCheckListButton = item as InvFlowRibbonChecklistButton;
            if (!String.IsNullOrEmpty(strParentCommand))
            {
                if (String.Compare(GetControlId(item), strParentCommand) == 0)
                {
                    if (ribbonSplitButton != null)
                    {
                        // The break stops at the first matching child, so a parent item adds at
                        // most one to iCount.
                        foreach (RibbonItem itemCommand in ribbonSplitButton.Items)
                        {
                            if (String.Compare(GetControlId(itemCommand), strCommandName) == 0)
                            {
                                iCount = iCount + 1;
                                iType = GetRibbonCommandItemType(itemCommand);
                                break;
                            }
                        }
                    }
                    else if (ribbonGallery != null)
                    {
                        foreach (RibbonItem itemCommand in ribbonGallery.Items)
                        {
                            if (String.Compare(GetControlId(itemCommand), strCommandName) == 0)
                            {
                                iCount = iCount + 1;
                                iType = GetRibbonCommandItemType(itemCommand);
                                break;
                            }
                        }
                    }
                    else if (ribbonCheckListButton != null)
                    {
                        foreach (RibbonItem itemCommand in ribbonCheckListButton.Items)
                        {
                            if (String.Compare(GetControlId(itemCommand), strCommandName) == 0)
                            {
                                iCount = iCount + 1;
                                iType = GetRibbonCommandItemType(itemCommand);
                                break;
                            }
                        }
                    }
                }
            }
            else if((ribbonSplitButton != null)&&(!bFoundInSimpleButton))
            {
                // A split button synchronized with its current item is not matched by its own id
                // here.
                if(!ribbonSplitButton.IsSynchronizedWithCurrentItem)
                {
                    // The id is translated only when s_idDictionary has it as a key; otherwise the
                    // raw id, possibly null, is compared.
                    string controlID = ribbonSplitButton.Id;
                    if (controlID != null)
                    {
                        if (GlobalCommandHandler.s_idDictionary.ContainsKey(controlID))
                        {
                            controlID = GlobalCommandHandler.TranslateCommandId(controlID);
                        }
                    }
                    // The split button and checklist branches do not set bFoundInSimpleButton, so
                    // several of them can each add to the count and a plain item can still be
                    // counted after them. Example over [split X, button X] with no parent and an
                    // unsynchronized split: the split adds 1, then the button adds 1 and sets the
                    // flag, giving 2. In the reverse order, the flag set by the button stops the
                    // split branch, giving 1.
                    if (String.Compare(controlID, strCommandName) == 0)
                    {
                        iCount = iCount + 1;
                        iType = GetRibbonCommandItemType(ribbonSplitButton);
                        return;
                    }
                }
            }
            else if((ribbonCheckListButton != null)&&(!bFoundInSimpleButton))
            {
                string controlID = ribbonCheckListButton.Id;
                if(controlID != null)
                {
                    if(GlobalCommandHandler.s_idDictionary.ContainsKey(controlID))
                    {
                        controlID = GlobalCommandHandler.TranslateCommandId(controlID);
                    }
                }
                if(String.Compare(controlID, strCommandName)== 0)
                {
                    iCount = iCount + 1;
                    iType = GetRibbonCommandItemType(ribbonCheckListButton);
                    return;
                }
            }
            else if ((item.Id != null) || (ribbonSplitButton == null) && (ribbonGallery == null) && (ribbonCheckListButton == null) && String.IsNullOrEmpty(strParentCommand))
            {
                // Only the first plain item whose translated id equals strCommandName is counted;
                // once the flag is set, later matches leave the totals unchanged.
                if (!bFoundInSimpleButton)
                {
                    string controlID = item.Id;
                    if (controlID != null)
                    {
                        if (GlobalCommandHandler.s_idDictionary.ContainsKey(controlID))
                        {
                            controlID = GlobalCommandHandler.TranslateCommandId(controlID);
                        }
                    }
                    if (String.Compare(controlID, strCommandName) == 0)
                    {
                        iCount = iCount + 1;
                        iType = GetRibbonCommandItemType(item);
                        bFoundInSimpleButton = true;
                    }
                }

            }
            return;
        }
        /// <summary>
        /// Counts the places where strCommandName appears and returns that many copies of it, all
        /// carrying the type code of the last match. The ids present choose the scope: no ribbon id
        /// searches the application menu; a ribbon id without a tab or panel searches that ribbon's
        /// quick-access toolbar; a full ribbon, tab and panel searches that panel's flow items.
        /// With strParentCommand, only children of the matching parent are counted. Returns false
        /// for an empty command name, an unresolved ribbon, tab or panel, or when nothing matches.
        /// </summary>
        public bool GetAllReferencedControls(string strRibbonId, string strTabId, string strPanelId, string strParentCommand, string strCommandName, ref string[] arrItems, ref int[] arrTypes)
        {
            if (String.IsNullOrEmpty(strCommandName))
            {
                return false;
            }

            int count = 0;
            // type stays -1 until something matches, and serves as the not-found signal once the
            // search ends.
            int type = -1;
            bool foundInSimpleButton = false;
            if (String.IsNullOrEmpty(strRibbonId))
            {
                ApplicationMenu aMenu = ComponentManager.ApplicationMenu;

                // Top-level entries are compared on their raw Id, without the translation
                // GetReferencedControls applies; parents and children are compared through
                // GetControlId.
                foreach (RibbonItem item in aMenu.MenuContent.Items)
                {
                    ApplicationMenuItem mItem = item as ApplicationMenuItem;
                    if (mItem != null)
                    {
                        if (String.IsNullOrEmpty(strParentCommand))
                        {
                            if ((!foundInSimpleButton) && (item.Id != null) && (String.Compare(strCommandName, item.Id) == 0))
                            {
                                count++;
                                type = GetRibbonCommandItemType(item);
                                foundInSimpleButton = true;
                            }
                        }
                        else if (String.Compare(GetControlId(item), strParentCommand) == 0)
                        {
                            foreach (RibbonItem childItem in mItem.Items)
                            {
                                if (String.Compare(strCommandName, GetControlId(childItem)) == 0)
                                {
                                    count++;
                                    type = GetRibbonCommandItemType(childItem);
                                    break;
                                }
                            }
                        }
                    }
                    // The menu walk stops once a top-level entry has matched. A parent-scoped
                    // search never sets the flag, so it visits every entry and can count one child
                    // under each matching parent.
                    if (foundInSimpleButton)
                    {
                        break;
                    }
                }
            }
            else if ((String.IsNullOrEmpty(strTabId)) || (String.IsNullOrEmpty(strPanelId)))
            {
              Autodesk.Windows.ToolBars.QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(strRibbonId);
                RibbonItemCollection itemCollection = qatSource.Items;
                foreach (RibbonItem item in itemCollection)
                {
                    GetReferencedControls(item, strParentCommand, strCommandName, ref count, ref type, ref foundInSimpleButton);
                }
            }
            else
            {
                InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
                if (ribbon == null)
                {
                    return false;
                }

                RibbonTab tab = ribbon.FindTab(strTabId);
                if (tab == null)
                {
                    return false;
                }

                RibbonPanel currentPanel = tab.FindPanel(strPanelId);

                if (currentPanel == null)
                {
                    return false;
                }

                // The panel's flow item enumerator supplies the items; Reset positions it before
                // the first MoveNext.
                var itemEnumerator = FlowRibbonPanel.GetFlowItemEnumerator(currentPanel);
                itemEnumerator.Reset();
                while (itemEnumerator.MoveNext())
                {
                    RibbonItem item = itemEnumerator.Current;
                    GetReferencedControls(item, strParentCommand, strCommandName, ref count, ref type, ref foundInSimpleButton);
                }
            }

            // Nothing matched in the chosen scope, so the arrays are left unassigned.
            if (type == -1)
            {
                return false;
            }

            // Example: two matches whose last type was 5 give arrItems = [name, name] and arrTypes
            // = [5, 5]. The entries are identical because only the count and the last type are
            // tracked.
            arrItems = new string[count];
            arrTypes = new int[count];

            for (int ii = 0; ii < count; ii++)
            {
                arrItems[ii] = strCommandName;
                arrTypes[ii] = type;
            }

            return true;
        }

        /// <summary>
        /// Runs the same counting as the application menu branch of GetAllReferencedControls over
        /// the help button's RibbonMenuItem entries. A top-level match stops the walk at the first
        /// hit, while a parent-scoped search counts at most one child under each matching parent.
        /// Returns false for an empty command name or when nothing matches.
        /// </summary>
        public bool GetHelpReferencedControls(string strParentCommand, string strCommandName, ref string[] arrItems, ref int[] arrTypes)
        {
            if (String.IsNullOrEmpty(strCommandName))
            {
                return false;
            }
            int count = 0;
            int type = -1;
            bool foundInSimpleButton = false;

            RibbonListButton helpMenu = ComponentManager.HelpButton;
            RibbonItemCollection menuItems = helpMenu.Items;
           
            // Entries that are not RibbonMenuItem, such as separators, are passed over.
            foreach (RibbonItem item in menuItems)
            {
                RibbonMenuItem mItem = item as RibbonMenuItem;
                if (mItem != null)
                {
                    if (String.IsNullOrEmpty(strParentCommand))
                    {
                        if ((!foundInSimpleButton) && (item.Id != null) && (String.Compare(strCommandName, item.Id) == 0))
                        {
                            count++;
                            type = GetRibbonCommandItemType(item);
                            foundInSimpleButton = true;
                        }
                    }
                    else if (String.Compare(GetControlId(item), strParentCommand) == 0)
                    {
                        foreach (RibbonItem childItem in mItem.Items)
                        {
                            if (String.Compare(strCommandName, GetControlId(childItem)) == 0)
                            {
                                count++;
                                type = GetRibbonCommandItemType(childItem);
                                break;
                            }
                        }
                    }
                }
                if (foundInSimpleButton)
                {
                    break;
                }
            }

            // type still -1 means no entry matched, and the arrays stay unassigned.
            if (type == -1)
            {
                return false;
            }

            // Fills count identical entries with the command name and the type of the last match.
            arrItems = new string[count];
            arrTypes = new int[count];

            for (int ii = 0; ii < count; ii++)
            {
                arrItems[ii] = strCommandName;
                arrTypes[ii] = type;
            }

            return true;
        }
        #endregion Ribbon
    }
}
