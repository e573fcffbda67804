/*
 * Inserts API-defined command buttons and combo boxes into three parts of the ribbon UI: the help
 * button's menu, the quick access toolbar and the panels of ribbon tabs. Each public entry point
 * resolves its container by id and returns false when a lookup fails or the id is already taken.
 * Otherwise it places the new item before or after an anchor named by strItemIdAfter, or appends
 * it when no anchor is given. The WithDef and WithHelpDef variants first fetch an existing item as
 * a template, keep it in s_ControlUsedForCreate for one nested call and then clear it. Requests
 * that name a parent command go to the multi-item helpers instead.
 */
using System;
using System.Windows;
using JalbeMex.InvAIRLookResources;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using System.Windows.Markup;
using System.Windows.Controls;

namespace JalbeMex.InvAIRLookContent
{
    public partial class APISupport
    {
        /// <summary>
        /// Adds an entry to the help button's drop-down, either as a top-level menu item or, when
        /// strParentCmdId is given, beneath an existing top-level parent. Returns false on an empty
        /// command name, a duplicate id, a failed property setup or a missing parent, and true once
        /// the item is placed.
        /// </summary>
        public bool AddHelpCommandButton(string strParentCmdId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
            // Only the top level of the help menu is searched here, both for duplicates and for
            // anchors, so nested entries are never matched by id in this method.
            RibbonItemCollection ci = ComponentManager.HelpButton.Items;

            if (string.IsNullOrEmpty(strParentCmdId))
            {
                if (string.IsNullOrEmpty(strInternalCmdName))
                {
                    return false;
                }

                // Duplicate guard: a second entry with the same internal command name is refused
                // rather than added twice.
                foreach (RibbonItem itemTmp in ci)
                {
                    if (string.Compare(GetControlId(itemTmp), strInternalCmdName) == 0)
                    {
                        return false;
                    }
                }
                var item = APIObjectsCreator.CreateFlowMenuItem(strInternalCmdName);
                // The two display flags are fixed to true and false for help menu items, so the
                // caller's bShowText and bUseLargeIcon only take effect on the parent-command
                // path.
                if (false == SetRibbonItemCommonProperties(item, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, false))
                {
                    return false;
                }

                // Customize Ribbon needs this procedure.
                int nItemIndex = 0;
                // nItemIndex counts the items passed before the anchor. With items A, B, C and
                // anchor "B", the loop leaves nItemIndex at 1, so bAfter inserts at 2 (between B
                // and C) and !bAfter inserts at 1 (before B).
                RibbonMenuItem itemBefore = null;
                if (false == string.IsNullOrEmpty(strItemIdAfter))
                {
                    foreach (RibbonItem itemSrc in ci)
                    {
                        if (0 == string.Compare(GetControlId(itemSrc), strItemIdAfter))
                        {
                            // The anchor counts only if it is a RibbonMenuItem; if the matching
                            // item is some other type, itemBefore stays null and the new entry is
                            // appended at the end instead.
                            itemBefore = itemSrc as RibbonMenuItem;
                            break;
                        }
                        nItemIndex++;
                    }
                }

                if (null != itemBefore)
                {
                    ComponentManager.HelpButton.Items.Insert(bAfter ? nItemIndex + 1 : nItemIndex, item);
                }
                else
                {
                    // An empty anchor, an anchor id that is not found, or an anchor of another
                    // type all fall through to a plain append.
                    ComponentManager.HelpButton.Items.Add(item);
                }
            }
            else
            {
                RibbonItem itemParent = null;
                // The parent must be a top-level help item; its existence is checked here, but the
                // actual insertion is done by AddToRibbonHelpMultiItem, whose result becomes this
                // method's result.
                foreach (RibbonItem itemSrc in ci)
                {
                    if (0 == string.Compare(GetControlId(itemSrc), strParentCmdId))
                    {
                        itemParent = itemSrc;
                        break;
                    }
                }
                if (null == itemParent)
                {
                    return false;
                }
                return AddToRibbonHelpMultiItem(strParentCmdId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon);
            }

            return true;
        }

        /// <summary>
        /// Builds a help menu entry whose appearance comes from an existing ribbon command found by
        /// ribbon, tab, panel and parent ids. Text, tooltip and description are passed empty and
        /// image handles zero, since the template item stands in for them.
        /// </summary>
        public bool AddHelpCommandButtonWithDef(string strParentCmdId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            RibbonItem itemTmp = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            // The template is published through the shared field only for the duration of the
            // nested call and reset to null right after, so a later call that reads the field,
            // such as AddRibbonCommandButton with bCreateNewFromDef false, cannot pick up a stale
            // item.
            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddHelpCommandButton(strParentCmdId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        /// <summary>
        /// Same as AddHelpCommandButtonWithDef, except that the template item is looked up among
        /// the help commands under sParentCmdForDef rather than on a ribbon panel.
        /// </summary>
        public bool AddHelpCommandButtonWithHelpDef(string strParentCmdId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            RibbonItem itemTmp = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddHelpCommandButton(strParentCmdId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        /// <summary>
        /// Creates a fresh button for the command, applies text, tooltip, images and display flags,
        /// and hands it to the overload that places it on the quick access toolbar. A failed
        /// property setup returns false before the toolbar is touched.
        /// </summary>
        public bool AddQATCommandButton(string strRibbonId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
            var btn = APIObjectsCreator.CreateButton(strInternalCmdName);
            if (false == SetRibbonItemCommonProperties(btn, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon))
            {
                return false;
            }

            return AddQATCommandButton(strRibbonId, strParentCmdId, itemType, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon, btn);
        }

        /// <summary>
        /// Places btn on the quick access toolbar of the given ribbon, keeping the toolbar's Items
        /// list and its CustomizeVisibilityItems list in step. The ribbon itself is only checked
        /// for existence; the toolbar content comes from QATUtil and is written back through
        /// UpdateCurrentQat.
        /// </summary>
        public bool AddQATCommandButton(string strRibbonId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon, RibbonItem btn)
        {
            // Add command to Ribbon
            var ribbon = GetRibbon(strRibbonId);
            if (null == ribbon)
            {
                return false;
            }

            var qatSource = QATUtil.GetQatSource(strRibbonId);
            RibbonItemCollection ribbonItemCollection = qatSource.Items;

            if (string.IsNullOrEmpty(strParentCmdId))
            {
                // Duplicate guard: a command already present in the toolbar is rejected, and only
                // Items is checked, not the visibility list.
                foreach (RibbonItem item in ribbonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strInternalCmdName) == 0)
                    {
                        return false;
                    }
                }

                // Items and CustomizeVisibilityItems are separate lists whose order can differ, so
                // the anchor's position is found separately in each and each insertion uses its
                // own index.
                int nItemIndex = 0;
                int nVisibilityItemIndex = 0;
                RibbonItem ItemBefore = null;
                RibbonItem visibilityItemBefore = null;
                if (string.IsNullOrEmpty(strItemIdAfter) == false)
                {
                    foreach (RibbonItem item in ribbonItemCollection)
                    {
                        if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                        {
                            ItemBefore = item;
                            break;
                        }
                        nItemIndex++;
                    }
                    foreach (RibbonItem visibilityItem in qatSource.CustomizeVisibilityItems)
                    {
                        if (string.Compare(GetControlId(visibilityItem), strItemIdAfter) == 0)
                        {
                            visibilityItemBefore = visibilityItem;
                            break;
                        }
                        nVisibilityItemIndex++;
                    }
                }

                if (ItemBefore != null)
                {
                    // bAfter shifts the insert point one slot past the anchor; for example, an
                    // anchor at index 3 gives position 4 with bAfter and position 3 without it.
                    qatSource.Items.Insert(bAfter ? nItemIndex + 1 : nItemIndex, btn);
                    if (visibilityItemBefore != null)
                    {
                        qatSource.CustomizeVisibilityItems.Insert(bAfter ? nVisibilityItemIndex + 1 : nVisibilityItemIndex, btn);
                    }
                    else
                    {
                        // When the anchor is in Items but not in the visibility list, the button
                        // is still inserted next to the anchor in Items but appended at the end of
                        // the visibility list.
                        qatSource.CustomizeVisibilityItems.Add(btn);
                    }
                }
                else
                {
                    // Without an anchor found in Items, the button is appended to both lists, even
                    // if the anchor id exists in the visibility list.
                    qatSource.Items.Add(btn);
                    qatSource.CustomizeVisibilityItems.Add(btn);
                }

                // The edited source is written back for the given ribbon; without this step the
                // changes to qatSource may not reach the displayed toolbar.
                QATUtil.UpdateCurrentQat(strRibbonId, qatSource);
            }
            else
            {
                // The parent is searched only among top-level toolbar items, and no duplicate
                // check is done on this path.
                RibbonItem itemParent = null;
                foreach (RibbonItem item in ribbonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strParentCmdId) == 0)
                    {
                        itemParent = item;
                        break;
                    }
                }
                if (null == itemParent)
                {
                    return false;
                }
                int nParentType = GetRibbonCommandItemType(itemParent);
                string strDummy = "";
                // Tab and panel ids are passed empty because a toolbar parent is not inside any
                // tab or panel; the parent's item type, read from the found item, tells the helper
                // what kind of container it is adding to.
                return AddToRibbonMultiItem(strRibbonId, strDummy, strDummy, strParentCmdId, nParentType, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon);
            }

            return true;
        }

        /// <summary>
        /// Looks up an existing ribbon command as a template and passes that item itself as btn, so
        /// the object returned by GetRibbonCommandItem is what gets placed on the toolbar rather
        /// than a newly created button.
        /// </summary>
        public bool AddQATCommandButtonWithDef(string strRibbonId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            RibbonItem itemTmp = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddQATCommandButton(strRibbonId, strParentCmdId, itemType, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon, itemTmp);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        public bool AddQATCommandButtonWithHelpDef(string strRibbonId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // Variant of AddQATCommandButtonWithDef that takes its template from the help commands
            // under sParentCmdForDef and likewise places that returned item on the toolbar.
            RibbonItem itemTmp = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddQATCommandButton(strRibbonId, strParentCmdId, itemType, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon, itemTmp);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        /// <summary>
        /// Adds a command to a ribbon panel and creates the tab and panel on the way if they do not
        /// exist. The single strItemIdAfter anchor applies to the first level that is newly
        /// created: the tab if it was missing, otherwise the panel if it was missing, otherwise the
        /// command. Empty panel or command ids let a caller create just a tab or just a panel. For
        /// an item that already exists, the call moves it between the main panel and the slide-out
        /// instead of adding it again.
        /// </summary>
        public bool AddRibbonCommandButton(string strRibbonId, string strTabVisibleName, string strTabId, string strPanelVisibleName, string strPanelId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, bool bContextual, string strClientId, string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon, bool bIsSlideOut, bool bCreateNewFromDef)
        {
            FlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (null == ribbon)
            {
                return false;
            }

            // Add Command to Panel
            FlowRibbonTab tab = (FlowRibbonTab)ribbon.FindTab(strTabId);

            // bPanelIsNew records that the tab was just created, so any panel in it must also be
            // new, and that the anchor has already been used to place the tab.
            bool bPanelIsNew = false;
            if (null == tab)
            {
                // Create new tab
                tab = APIObjectsCreator.CreateTab(strTabId, strClientId);
                tab.Title = strTabVisibleName;
                tab.IsContextualTab = bContextual;
                // A contextual tab starts hidden; a normal tab is visible at once.
                tab.IsVisible = !bContextual;
                // This one tab id is always forced to a hidden, merged contextual tab, whatever
                // bContextual says.
                if (strTabId == "id_INTERNAL_TabParallelFinish")
                {
                    tab.IsContextualTab = true;
                    tab.IsMergedContextualTab = true;
                    tab.IsVisible = false;
                }

                if (string.IsNullOrEmpty(strItemIdAfter))
                {
                    ribbon.Tabs.Add(tab);
                }
                else
                {
                    // The anchor is looked up as a tab here. If it is not found, the method
                    // returns false and the new tab is not added to the ribbon.
                    RibbonTab tabBefore = ribbon.FindTab(strItemIdAfter);
                    if (tabBefore != null)
                    {
                        int nIndexBefore = ribbon.Tabs.IndexOf(tabBefore);
                        ribbon.Tabs.Insert(bAfter ? nIndexBefore + 1 : nIndexBefore, tab);
                    }
                    else
                    {
                        return false;
                    }
                }

                // An empty panel id means only the tab was requested, so creating it counts as
                // success.
                if (strPanelId.Length <= 0)
                {
                    return true;
                }

                bPanelIsNew = true;
            }
            else if (strPanelId.Length <= 0)
            {
                // For an existing tab, an empty panel id gives nothing to add, so the call fails.
                return false;
            }

            // Panel
            FlowRibbonPanelSource source = null;
            FlowRibbonPanel panel = (FlowRibbonPanel)tab.FindPanel(strPanelId);
            if (null == panel)
            {
                panel = APIObjectsCreator.CreatePanel(strPanelId, strClientId);
                panel.Source.Title = strPanelVisibleName;

                // The condition reduces to bPanelIsNew or an empty anchor: a panel in a tab that
                // was just created is always appended, because the anchor id was already taken as
                // a tab id.
                if (bPanelIsNew || (!bPanelIsNew && string.IsNullOrEmpty(strItemIdAfter)))
                {
                    tab.Panels.Add(panel);
                }
                else
                {
                    // The anchor is resolved as a panel of this tab; if it is missing the call
                    // fails and the new panel is not attached.
                    RibbonPanel panelBefore = tab.FindPanel(strItemIdAfter);
                    if (panelBefore != null)
                    {
                        int nIndexBefore = tab.Panels.IndexOf(panelBefore);
                        tab.Panels.Insert(bAfter ? nIndexBefore + 1 : nIndexBefore, panel);
                    }
                    else
                    {
                        return false;
                    }
                }

                source = panel.Source as FlowRibbonPanelSource;
                // An empty command name after a new panel has been created means only the panel
                // was requested, so the call succeeds.
                if (strInternalCmdName.Length <= 0)
                {
                    return true;
                }
            }
            else
            {
                // For an existing panel, an empty command name gives nothing to add or move, so
                // the call fails.
                if (strInternalCmdName.Length <= 0)
                {
                    return false;
                }

                source = GetRibbonPanelSource(panel);
            }

            if (null == source) 
            {
                return false;
            }

            if (string.IsNullOrEmpty(strParentCmdId))
            {
                RibbonItem itemTmp = null;
                // An item found here is not added a second time; instead this branch may move it
                // between the main panel and the slide-out.
                itemTmp = FindRibbonControl(panel, strInternalCmdName);
                if (null != itemTmp)
                {
                    // Change Location or Display state
                    if (source.IsItemInMainPanel(itemTmp) == bIsSlideOut)
                    {
                        RibbonItem itemBefore = null;
                        if (!string.IsNullOrEmpty(strItemIdAfter))
                        {
                            itemBefore = FindRibbonControl(panel, strItemIdAfter);
                            if (null == itemBefore)
                            {
                                return false;
                            }
                        }

                        if (null != itemBefore)
                        {
                            // The anchor must sit in the target region. For example, moving into
                            // the slide-out (bIsSlideOut true) needs an anchor for which
                            // IsItemInMainPanel is false; an anchor in the main panel fails the
                            // call.
                            if (source.IsItemInMainPanel(itemBefore) != bIsSlideOut)
                            {
                                source.InsertItem(itemTmp, itemBefore, bAfter);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (bIsSlideOut)
                            {
                                source.MoveToSlideout(itemTmp);
                            }
                            else
                            {
                                source.MoveFromSlidout(itemTmp);
                            }
                        }

                        // Display settings and missing images are refreshed only on this move
                        // path. Large icons use a vertical layout for buttons and standard icons a
                        // horizontal one.
                        itemTmp.ShowText = bShowText;
                        itemTmp.Size = bUseLargeIcon ? RibbonItemSize.Large : RibbonItemSize.Standard;
                        if (itemTmp is RibbonButton)
                        {
                            (itemTmp as RibbonButton).Orientation = bUseLargeIcon ? System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal;
                        }
                        // Images are filled from the command name only when empty, so images the
                        // item already has are kept.
                        if (null == itemTmp.Image)
                        {
                            itemTmp.Image = InvFlowRibbonUtil.Image(strInternalCmdName, false);

                        }
                        if (null == itemTmp.LargeImage)
                        {
                            itemTmp.LargeImage = InvFlowRibbonUtil.Image(strInternalCmdName, true);

                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    RibbonItem rbItem = null;
                    // Without bCreateNewFromDef, the item to insert must be the template set by
                    // one of the WithDef wrappers; a direct call with this flag false and no
                    // template fails.
                    if (false == bCreateNewFromDef)
                    {
                        rbItem = s_ControlUsedForCreate;
                        if (null == rbItem)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //It's required to make internal command's ribbon appearance with same as default one
                        // RibbonButton createButton causes Ribbon error if generated Ribbon doesn't include any commands.
                        var btn = APIObjectsCreator.CreateButton(strInternalCmdName);
                        if (false == SetRibbonItemCommonProperties(btn, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon))
                        {
                            return false;
                        }

                        // Every custom ribbon item that already carries this command id is given
                        // the same text, tooltip and images and marked as created by the API, so
                        // existing copies match the new button. The result of each of these
                        // property updates is not checked.
                        var clmItem = InvFlowRibbonControl.FindAllCustomRibbonItemsByID(strInternalCmdName);
                        foreach (RibbonItem item in clmItem)
                        {
                            SetRibbonItemCommonProperties(item, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage);
                            InvControls.SetIsAPICreated(item, true);
                        }
                        rbItem = btn;
                    }

                    RibbonItem itemBefore = null;
                    if (!string.IsNullOrEmpty(strItemIdAfter))
                    {
                        itemBefore = FindRibbonControl(panel, strItemIdAfter);
                        if (null == itemBefore)
                        {
                            return false;
                        }
                    }

                    if (null != itemBefore)
                    {
                        // Unlike the move path, a new item is inserted at the anchor without
                        // checking which region the anchor belongs to, so it lands wherever the
                        // anchor is.
                        source.InsertItem(rbItem, itemBefore, bAfter);
                    }
                    else
                    {
                        if (!bIsSlideOut)
                        {
                            // With no anchor, a main-panel item goes just before the slide-out
                            // when one exists, because a plain AddItem would put it past the
                            // slide-out.
                            if (source.HasSlideout())
                            {
                                source.InsertBeforeSlideout(rbItem);
                            }
                            else
                            {
                                source.AddItem(rbItem);
                            }
                        }
                        else
                        {
                            // A slide-out is created on demand, and the following AddItem appends
                            // the item after it.
                            if (false == source.HasSlideout())
                            {
                                source.AddSlideout();
                            }
                            source.AddItem(rbItem);
                        }
                    }
                }
            }
            else
            {
                // The parent is searched within this panel; the helper gets the tab, panel and
                // parent ids together with the parent's item type, and its result is returned
                // without setting NeedsReflow here.
                RibbonItem itemParent = FindRibbonControl(panel, strParentCmdId);
                if (null == itemParent)
                {
                    return false;
                }
                int nParentType = GetRibbonCommandItemType(itemParent);
                return AddToRibbonMultiItem(strRibbonId, strTabId, strPanelId, strParentCmdId, nParentType, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon);
            }

            // Marks the panel source for reflow so the panel layout is recomputed after the insert
            // or move.
            source.NeedsReflow = true;

            return true;
        }

        /// <summary>
        /// Wraps AddRibbonCommandButton with a template from an existing ribbon command. Tab and
        /// panel visible names, client id and text fields are passed empty and bContextual false,
        /// so a tab or panel created on the way gets an empty title and is not contextual.
        /// </summary>
        public bool AddRibbonCommandButtonWithDef(string strRibbonId, string strTabId, string strPanelId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon, bool bIsSlideOut, bool bCreateNewFromDef)
        {
            RibbonItem itemTmp = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            // The template is only available to the nested call when bCreateNewFromDef is false;
            // with true, a new button is built and the template is left unused.
            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddRibbonCommandButton(strRibbonId, strDummy, strTabId, strDummy, strPanelId, strParentCmdId, itemType, bIsBuildin, strItemIdAfter, bAfter, false, strDummy, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon, bIsSlideOut, bCreateNewFromDef);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        /// <summary>
        /// Same as AddRibbonCommandButtonWithDef, but the template is taken from the help commands
        /// under sParentCmdForDef.
        /// </summary>
        public bool AddRibbonCommandButtonWithHelpDef(string strRibbonId, string strTabId, string strPanelId, string strParentCmdId, int itemType, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon, bool bIsSlideOut, bool bCreateNewFromDef)
        {
            RibbonItem itemTmp = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);
            if (null == itemTmp)
            {
                return false;
            }

            s_ControlUsedForCreate = itemTmp;
            string strDummy = "";
            bool bRet = AddRibbonCommandButton(strRibbonId, strDummy, strTabId, strDummy, strPanelId, strParentCmdId, itemType, bIsBuildin, strItemIdAfter, bAfter, false, strDummy, strInternalCmdName, strDummy, strDummy, strDummy, new IntPtr(), new IntPtr(), bShowText, bUseLargeIcon, bIsSlideOut, bCreateNewFromDef);
            s_ControlUsedForCreate = null;

            return bRet;
        }

        /// <summary>
        /// Adds or repositions a combo box. An empty tab id sends it to the quick access toolbar,
        /// and otherwise it goes into an existing panel. Unlike AddRibbonCommandButton, it never
        /// creates tabs or panels, and a missing tab or panel fails the call.
        /// </summary>
        public bool AddRibbonComboBoxButton(string strRibbonId, string strTabId, string strPanelId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string[] strItems, string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, bool bIsSlideOut, int nDropDownWidth)
        {
            if (string.IsNullOrEmpty(strRibbonId))
            {
                return false;
            }

            FlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (null == ribbon)
            {
                return false;
            }

            InvFlowRibbonComboBox combo = null;

            // The toolbar path follows the same duplicate check and dual-list placement as
            // AddQATCommandButton, and it returns before the combo refresh and reflow steps at the
            // end of the method.
            if (string.IsNullOrEmpty(strTabId))
            {
                var qatSource = QATUtil.GetQatSource(strRibbonId);
                RibbonItemCollection ribbonItemCollection = qatSource.Items;

                foreach (RibbonItem item in ribbonItemCollection)
                {
                    if (string.Compare(GetControlId(item), strInternalCmdName) == 0)
                    {
                        return false;
                    }
                }

                // A null result from the creator fails the call before either toolbar list is
                // changed.
                combo = APIObjectsCreator.CreateRibbonComboBox(strRibbonId, bIsBuildin, strItems, strButtonText, strInternalCmdName, strTooltip, strDescription, nDropDownWidth);
                if (null == combo)
                {
                    return false;
                }

                int nItemIndex = 0;
                int nVisibilityItemIndex = 0;
                RibbonItem itemBefore = null;
                RibbonItem visibilityItemBefore = null;
                if (string.IsNullOrEmpty(strItemIdAfter) == false)
                {
                    foreach (RibbonItem item in ribbonItemCollection)
                    {
                        if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                        {
                            itemBefore = item;
                            break;
                        }
                        nItemIndex++;
                    }
                    foreach (RibbonItem visibilityItem in qatSource.CustomizeVisibilityItems)
                    {
                        if (string.Compare(GetControlId(visibilityItem), strItemIdAfter) == 0)
                        {
                            visibilityItemBefore = visibilityItem;
                            break;
                        }
                        nVisibilityItemIndex++;
                    }
                }

                if (null != itemBefore)
                {
                    // As for buttons, positions in Items and in the visibility list are computed
                    // independently; an anchor missing from the visibility list leads to an append
                    // there.
                    qatSource.Items.Insert(bAfter ? nItemIndex + 1 : nItemIndex, combo);
                    if (null != visibilityItemBefore)
                    {
                        qatSource.CustomizeVisibilityItems.Insert(bAfter ? nVisibilityItemIndex + 1 : nVisibilityItemIndex, combo);
                    }
                    else
                    {
                        qatSource.CustomizeVisibilityItems.Add(combo);
                    }
                }
                else
                {
                    qatSource.Items.Add(combo);
                    qatSource.CustomizeVisibilityItems.Add(combo);
                }

                QATUtil.UpdateCurrentQat(strRibbonId, qatSource);

                return true;
            }
            // Add Command to Panel
            var tab = (FlowRibbonTab)ribbon.FindTab(strTabId);
            if (null == tab)
            {
                return false;
            }

            // The panel must already exist; no panel is created for a combo box.
            FlowRibbonPanel panel = (FlowRibbonPanel)tab.FindPanel(strPanelId);
            if (null == panel)
            {
                return false;
            }

            FlowRibbonPanelSource source = GetRibbonPanelSource(panel);
            if (null == source)
            {
                return false;
            }

            // The cast assumes that any existing item with this id in the panel is an
            // InvFlowRibbonComboBox.
            combo = (InvFlowRibbonComboBox)FindRibbonControl(panel, strInternalCmdName);
            if (null != combo)
            {
                // Change Location or Display state
                if (source.IsItemInMainPanel(combo) == bIsSlideOut)
                {
                    RibbonItem itemBefore = null;
                    if (!string.IsNullOrEmpty(strItemIdAfter))
                    {
                        itemBefore = FindRibbonControl(panel, strItemIdAfter);
                        if (null == itemBefore)
                        {
                            return false;
                        }
                    }

                    if (null != itemBefore)
                    {
                        // The anchor must be in the target region, which here means the main panel
                        // when bIsSlideOut is false or the slide-out when it is true; otherwise
                        // the move fails.
                        if (source.IsItemInMainPanel(itemBefore) != bIsSlideOut)
                        {
                            source.InsertItem(combo, itemBefore, bAfter);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (bIsSlideOut)
                        {
                            source.MoveToSlideout(combo);
                        }
                        else
                        {
                            source.MoveFromSlidout(combo);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                combo = APIObjectsCreator.CreateRibbonComboBox(strRibbonId, bIsBuildin, strItems, strButtonText, strInternalCmdName, strTooltip, strDescription, nDropDownWidth);
                if (null == combo)
                {
                    return false;
                }

                RibbonItem itemBefore = null;
                if (false == string.IsNullOrEmpty(strItemIdAfter))
                {
                    itemBefore = FindRibbonControl(panel, strItemIdAfter);
                    if (null == itemBefore)
                    {
                        return false;
                    }
                }

                if (null != itemBefore)
                {
                    // Unlike a new button, a new combo is also checked against the anchor's
                    // region, and a mismatch returns false after the combo has been created but
                    // before it is inserted.
                    if (source.IsItemInMainPanel(itemBefore) != bIsSlideOut)
                    {
                        source.InsertItem(combo, itemBefore, bAfter);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (false == bIsSlideOut)
                    {
                        // With no anchor, placement follows the button rules: before an existing
                        // slide-out for the main panel, or after a slide-out created on demand.
                        if (source.HasSlideout())
                        {
                            source.InsertBeforeSlideout(combo);
                        }
                        else
                        {
                            source.AddItem(combo);
                        }
                    }
                    else
                    {
                        if (false == source.HasSlideout())
                        {
                            source.AddSlideout();
                        }
                        source.AddItem(combo);
                    }
                }
            }

            if (null == combo)
            {
                return false;
            }

            // Once the combo is placed in a panel, its content is refreshed and a combo update
            // notification is raised before the panel is marked for reflow.
            UpdateUIHelper.Instance.UpdateRibbonComboBox(combo);
            RibbonMessageHandler.NotifyRibbonComboToUpdate();
            source.NeedsReflow = true;

            return true;
        }
    }
}
