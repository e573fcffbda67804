/*
 * Builds and edits controls that hold several commands: split buttons, lists, toggle checklists
 * and galleries. These can go in a ribbon panel or a quick access toolbar, and child commands can
 * be added to such controls or to application menu items. Each Add method looks up its target by
 * string id and returns false as soon as a lookup, type check or property step fails. The WithDef
 * and WithHelpDef variants first find a defining control through GetRibbonCommandItem or
 * GetHelpCommandItem and park it in the shared s_ControlUsedForCreate field. They then call the
 * matching base method with empty text and zero image handles, and clear the field afterwards.
 * Placement relative to another control always uses the pair strItemIdAfter and bAfter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Windows;
using Autodesk.Ribbon.FlowRibbon;
using JalbeMex.InvAIRLookResources;
using InvAIRLookContentForQAT=JalbeMex.InvAIRLookContent;


namespace JalbeMex.InvAIRLookContent
{
    public partial class APISupport
    {
        /// <summary>
        /// Adds a help-area multi-command item whose look comes from an existing ribbon control
        /// instead of explicit text and images. The defining control is found by ribbon, tab, panel
        /// and parent command together with strItemId. If no such control exists, the method
        /// returns false without touching the help area.
        /// </summary>
        public bool AddHelpMultiCommandItemWithDef(string strItemId,
                                                int itemType,
                                                bool bIsBuildin,
                                                string strItemIdAfter,
                                                bool bAfter,
                                                string sRibbonForDef,
                                                string sTabForDef,
                                                string sPanelForDef,
                                                string sParentCmdForDef,
                                                bool bShowText,
                                                bool bUseLargeIcon)
        {
            RibbonItem control = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            // The shared field carries the defining control into the base method, because the base
            // signature has no parameter for it. It must be set before the call and reset after
            // it, or a later direct call would still see this control.
            s_ControlUsedForCreate = control;
            // Text, tooltip and description are passed empty and both image handles as
            // IntPtr.Zero, since the visible details are meant to come from the defining control
            // held in s_ControlUsedForCreate.
            string empty = "";
            bool rt = AddHelpMultiCommandItem(strItemId,
                                            itemType,
                                            bIsBuildin,
                                            strItemIdAfter,
                                            bAfter,
                                            empty,
                                            empty,
                                            empty,
                                            System.IntPtr.Zero,
                                            System.IntPtr.Zero,
                                            bShowText,
                                            bUseLargeIcon);
            // Clearing the field right after the call keeps each create call's definition scoped
            // to that call. The gallery branch of AddRibbonMultiCommandItem reads this field
            // whenever it is non-null.
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Same flow as AddHelpMultiCommandItemWithDef, but the defining control is resolved from
        /// the help commands by parent command and item id, with no ribbon, tab or panel needed.
        /// </summary>
        public bool AddHelpMultiCommandItemWithHelpDef(string strItemId,
                                                int itemType,
                                                bool bIsBuildin,
                                                string strItemIdAfter,
                                                bool bAfter,
                                                string sParentCmdForDef,
                                                bool bShowText,
                                                bool bUseLargeIcon)
        {
            RibbonItem control = GetHelpCommandItem(sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            // Set only after a successful lookup, so a missing help definition leaves the shared
            // field untouched.
            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddHelpMultiCommandItem(strItemId,
                                            itemType,
                                            bIsBuildin,
                                            strItemIdAfter,
                                            bAfter,
                                            empty,
                                            empty,
                                            empty,
                                            System.IntPtr.Zero,
                                            System.IntPtr.Zero,
                                            bShowText,
                                            bUseLargeIcon);
            // Reset even when the base call returns false, so no failed attempt leaves a
            // definition behind for the next caller.
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Converts the integer item type into the two flags on a split button. kSplitMenu gives
        /// split and unsynchronized; kSplitMenuSynchronized gives split and synchronized; kList
        /// gives not split and unsynchronized; kListSynchronized gives not split and synchronized.
        /// Every one of these uses the Updown list style. Any other value returns false, so callers
        /// throw away the button they just created before it reaches a panel or toolbar. kToggle
        /// never gets here because callers send it to a checklist button first. kGallery is handled
        /// separately only by the ribbon method.
        /// </summary>
        private bool SetSplitButtonType(InvFlowRibbonSplitButton splitBtn, int itemType)
        {
            switch (itemType)
            {
                case (int)InventorRibbonAPI.RibbonItemType.kSplitMenu:
                    // With IsSynchronizedWithCurrentItem false, the button face stays fixed no
                    // matter which list entry the user picks; the synchronized variants below set
                    // it true.
                    splitBtn.IsSynchronizedWithCurrentItem = false;
                    splitBtn.IsSplit = true;
                    splitBtn.ListStyle = RibbonSplitButtonListStyle.Updown;
                    break;
                case (int)InventorRibbonAPI.RibbonItemType.kSplitMenuSynchronized:
                    splitBtn.IsSynchronizedWithCurrentItem = true;
                    splitBtn.IsSplit = true;
                    splitBtn.ListStyle = RibbonSplitButtonListStyle.Updown;
                    break;
                case (int)InventorRibbonAPI.RibbonItemType.kList:
                    splitBtn.IsSynchronizedWithCurrentItem = false;
                    // IsSplit false means the whole control opens the list rather than having a
                    // separate main button part; this is what separates the list types from the
                    // split-menu types.
                    splitBtn.IsSplit = false;
                    splitBtn.ListStyle = RibbonSplitButtonListStyle.Updown;
                    break;
                case (int)InventorRibbonAPI.RibbonItemType.kListSynchronized:
                    splitBtn.IsSynchronizedWithCurrentItem =true;
                    splitBtn.IsSplit = false;
                    splitBtn.ListStyle = RibbonSplitButtonListStyle.Updown;
                    break;
                default:
                    // Unknown types leave the button half configured, but callers return false
                    // right away, so that button is never inserted anywhere.
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a new multi-command control to the quick access toolbar of the named ribbon. The
        /// steps run in this order: validate the ribbon, reject duplicates, build and type the
        /// control, apply common properties, find the anchor, insert into both toolbar collections,
        /// then publish. Every failure returns false before any insertion, so the toolbar is only
        /// changed on the success path.
        /// </summary>
        public bool AddQATMultiCommandItem(string strRibbonId,
                                    string strItemId,
                                    int itemType,
                                    bool bIsBuildin,
                                    string strItemIdAfter,
                                    bool bAfter,
                                    string strButtonText,
                                    string strTooltip,
                                    string strDescription,
                                    IntPtr hImage,
                                    IntPtr hLargeImage,
                                    bool bShowText,
                                    bool bUseLargeIcon)
        {
            // An empty ribbon id is rejected up front; it is also the key used to fetch the
            // toolbar source below.
            if (string.IsNullOrEmpty(strRibbonId))
                return false;

            // The ribbon object is not used further here; the lookup only confirms that the id
            // names a known ribbon before its toolbar is changed.
            InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (ribbon == null)
                return false;

            // Both the visible Items and the CustomizeVisibilityItems collections of this source
            // are edited. Afterwards the source is handed back through QATUtil.UpdateCurrentQat,
            // so that call must stay after all edits.
            Autodesk.Windows.ToolBars.QuickAccessToolBarSource qat = QATUtil.GetQatSource(strRibbonId);
            RibbonItemCollection qatItems = qat.Items;

            // if the item is already in qat we don't support it
            foreach (RibbonItem item in qatItems)
            {
                // string.Compare with no options is culture-sensitive and case-sensitive, so ids
                // differing only in letter case count as different items.
                if (string.Compare(GetControlId(item), strItemId) == 0)
                {
                    return false;
                }
            }

            // Typed as the shared base of checklist and split buttons so that the property and
            // insertion code below handles both kinds the same way.
            RibbonListButton splitBtn = null;
            // A toggle type becomes a checklist button, whose entries can be checked. Every other
            // type becomes a split button and must pass SetSplitButtonType; kGallery therefore
            // fails in the toolbar.
            if (itemType == (int)InventorRibbonAPI.RibbonItemType.kToggle)
            {
                InvFlowRibbonChecklistButton checkBox = APISupport.APIObjectsCreator.CreateChecklistButton(strItemId);
                splitBtn = checkBox;
            }
            else
            {
                InvFlowRibbonSplitButton newList = APISupport.APIObjectsCreator.CreateSplitButton(strItemId);
                if (!SetSplitButtonType(newList, itemType))
                    return false;

                splitBtn = newList;
            }

            if (splitBtn == null)
                return false;

            // Properties are applied before placement so that a failure here leaves the toolbar
            // unchanged.
            if (!SetRibbonItemCommonProperties(splitBtn,
                                        strItemId,
                                        bIsBuildin,
                                        strButtonText,
                                        strTooltip,
                                        strDescription,
                                        hImage,
                                        hLargeImage,
                                        bShowText,
                                        bUseLargeIcon))
            {
                return false;
            }

            // Separate index and match variables are kept for the two toolbar collections, because
            // the anchor may sit at different positions in each. An index only counts items passed
            // before the match.
            int itemIndex = 0;
            RibbonItem anchorItem = null;
            int customVisibilityItemIndex = 0;
            RibbonItem customVisibilityItem = null;

            if (!(string.IsNullOrEmpty(strItemIdAfter)))
            {
                // The index stops at the anchor's position. For example, with Items A, B, C and
                // anchor B, itemIndex ends at 1. If there is no match, it ends at the item count
                // but anchorItem stays null.
                foreach (RibbonItem item in qatItems)
                {
                    if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                    {
                        anchorItem = item;
                        break;
                    }
                    itemIndex++;
                }

                // The same search is repeated in the customize list, since that list can be
                // ordered differently or lack the anchor entirely.
                foreach (RibbonItem item in qat.CustomizeVisibilityItems)
                {
                    if (string.Compare(GetControlId(item), strItemIdAfter) == 0)
                    {
                        customVisibilityItem = item;
                        break;
                    }
                    customVisibilityItemIndex++;
                }
            }

            // A missing anchor is not an error here, unlike in the ribbon method: the new control
            // is just appended to both collections.
            if (anchorItem != null)
            {
                // With anchor B at index 1, bAfter true inserts at 2, giving A, B, new, C. bAfter
                // false inserts at 1, giving A, new, B, C.
                qat.Items.Insert((bAfter) ? itemIndex + 1 : itemIndex, splitBtn);
                if (customVisibilityItem != null)
                {
                    qat.CustomizeVisibilityItems.Insert((bAfter) ? customVisibilityItemIndex + 1 : customVisibilityItemIndex, splitBtn);
                }
                else
                {
                    // If the anchor is visible but absent from the customize list, the new control
                    // still has to appear there, so it goes at the end.
                    qat.CustomizeVisibilityItems.Add(splitBtn);
                }
            }
            else
            {
                qat.Items.Add(splitBtn);
                qat.CustomizeVisibilityItems.Add(splitBtn);
            }

            // Commits the edited source as the toolbar of this ribbon; without this step the edits
            // stay on the local source object.
            QATUtil.UpdateCurrentQat(strRibbonId, qat);

            return true;
        }

        /// <summary>
        /// Toolbar counterpart of the WithDef help variant: the defining control comes from a
        /// ribbon location and strItemId, and its absence returns false before the toolbar is
        /// looked at.
        /// </summary>
        public bool AddQATMultiCommandItemWithDef(string strRibbonId,
                                                string strItemId,
                                                int itemType,
                                                bool bIsBuildin,
                                                string strItemIdAfter,
                                                bool bAfter,
                                                string sRibbonForDef,
                                                string sTabForDef,
                                                string sPanelForDef,
                                                string sParentCmdForDef,
                                                bool bShowText,
                                                bool bUseLargeIcon)
        {
            RibbonItem control = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            // Bracketed like the other wrappers: set just before the base call and cleared just
            // after it, whatever the result.
            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddQATMultiCommandItem(strRibbonId,
                                            strItemId,
                                            itemType,
                                            bIsBuildin,
                                            strItemIdAfter,
                                            bAfter,
                                            empty,
                                            empty,
                                            empty,
                                            System.IntPtr.Zero,
                                            System.IntPtr.Zero,
                                            bShowText,
                                            bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Toolbar variant that takes its defining control from the help commands under
        /// sParentCmdForDef, keyed by strItemId.
        /// </summary>
        public bool AddQATMultiCommandItemWithHelpDef(string strRibbonId,
                                                string strItemId,
                                                int itemType,
                                                bool bIsBuildin,
                                                string strItemIdAfter,
                                                bool bAfter,
                                                string sParentCmdForDef,
                                                bool bShowText,
                                                bool bUseLargeIcon)
        {
            // This lookup is keyed by the new item's own id, strItemId. The AddToRibbonMultiItem
            // wrappers use the child command name instead.
            RibbonItem control = GetHelpCommandItem(sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddQATMultiCommandItem(strRibbonId,
                                             strItemId,
                                             itemType,
                                             bIsBuildin,
                                             strItemIdAfter,
                                             bAfter,
                                             empty,
                                             empty,
                                             empty,
                                             System.IntPtr.Zero,
                                             System.IntPtr.Zero,
                                             bShowText,
                                             bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Returns the first control in the panel whose id equals controlName, or null if none
        /// matches or the panel is empty. It walks the flow item enumerator from FlowRibbonPanel
        /// rather than a plain item list. AddRibbonMultiCommandItem uses it both for the duplicate
        /// check and for the anchor.
        /// </summary>
        private RibbonItem FindRibbonControl(RibbonPanel panel,
                                            string controlName)
        {
            RibbonItem item = null;

            RibbonItemEnumerator itemList = FlowRibbonPanel.GetFlowItemEnumerator(panel);
            // Reset puts the enumerator before its first item, so the search always starts at the
            // beginning of the panel.
            itemList.Reset();

            while (itemList.MoveNext())
            {
                RibbonItem widget = itemList.Current;

                // Matching is exact and case-sensitive under the current culture; the loop stops
                // at the first hit, so a repeated id always resolves to its earliest occurrence.
                if (string.Compare(controlName, GetControlId(widget)) == 0)
                {
                    item = widget;
                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// Either moves an existing control with this id between a panel's main area and its
        /// slideout, or creates a new control and places it. bExisted is set true only on the move
        /// path; it is never set false, so callers must set it before the call. All failures return
        /// false, and both success paths mark the panel for reflow.
        /// </summary>
        public bool AddRibbonMultiCommandItem(string strRibbonId,
                                    string strTabId,
                                    string strPanelId,
                                    string strItemId,
                                    int itemType,
                                    bool bIsBuildin,
                                    string strItemIdAfter,
                                    bool bAfter,
                                    string strButtonText,
                                    string strTooltip,
                                    string strDescription,
                                    IntPtr hImage,
                                    IntPtr hLargeImage,
                                    bool bShowText,
                                    bool bUseLargeIcon,
                                    bool bDisplayAsComboBox,
                                    long lWidth,
                                    bool bIsSlideOut,
                                    ref bool bExisted)
        {
            // Ribbon, tab, panel and panel source are resolved in that order, and each missing
            // level ends the call with false.
            InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (ribbon == null)
                return false;

            RibbonTab tab = ribbon.FindTab(strTabId);
            if (tab == null)
                return false;

            RibbonPanel panel = tab.FindPanel(strPanelId);
            if (panel == null)
                return false;

            FlowRibbonPanelSource panelSource = GetRibbonPanelSource(panel);
            if (panelSource == null)
                return false;

            // A control with this id already in the panel sends the call down the move path
            // instead of creating a duplicate.
            RibbonItem existedControl = FindRibbonControl(panel, strItemId);

            if (existedControl != null)
            {
                // The move goes ahead only if the control is currently on the other side from the
                // one requested. For example, a control in the main panel gives true, which equals
                // bIsSlideOut true, so it may move to the slideout. A main-panel control with
                // bIsSlideOut false gives true against false and falls through to return false.
                if (panelSource.IsItemInMainPanel(existedControl) == bIsSlideOut)
                {
                    RibbonItem afterControl = null;
                    if (!string.IsNullOrEmpty(strItemIdAfter))
                    {
                        // A given anchor id that can't be found fails the whole move rather than
                        // falling back to default placement.
                        afterControl = FindRibbonControl(panel, strItemIdAfter);
                        if (afterControl == null)
                            return false;
                    }

                    if (afterControl != null)
                    {
                        // The anchor must already be on the requested side: a main-panel anchor
                        // when the main panel is wanted, a slideout anchor when the slideout is
                        // wanted. Otherwise placing beside it would put the control on the wrong
                        // side, and the call fails.
                        if (panelSource.IsItemInMainPanel(afterControl) != bIsSlideOut)
                        {
                            panelSource.InsertItem(existedControl, afterControl, bAfter);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // With no anchor, the control simply moves to the requested side through
                        // the panel source's move helpers.
                        if (bIsSlideOut == true)
                        {
                            panelSource.MoveToSlideout(existedControl);
                        }
                        else
                        {
                            panelSource.MoveFromSlidout(existedControl);
                        }
                    }

                    {
                        // After moving, the control's display is refreshed from the arguments. A
                        // large icon means Large size and, for buttons, vertical orientation.
                        // Otherwise the control gets Standard size and horizontal orientation.
                        existedControl.ShowText = bShowText;
                        existedControl.Size = (bUseLargeIcon) ?
                                RibbonItemSize.Large : RibbonItemSize.Standard;
                        if (existedControl is RibbonButton)
                        {
                            (existedControl as RibbonButton).Orientation = (bUseLargeIcon) ?
                                System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal;
                        }

                        // Images are filled from the item id only when missing, so images already
                        // set on the control are kept.
                        if (existedControl.Image == null)
                        {
                            existedControl.Image = InvFlowRibbonUtil.Image(strItemId, false);
                        }

                        if (existedControl.LargeImage == null)
                        {
                            existedControl.LargeImage = InvFlowRibbonUtil.Image(strItemId, true);
                        }
                    }

                    // Reported to the caller so it can tell a moved control from a newly created
                    // one; the return value alone is true in both cases.
                    bExisted = true;
                }
                else
                {
                    // Reached when the control already sits on the requested side, so asking for
                    // the same placement again counts as failure.
                    return false;
                }
            }
            else
            {
                RibbonItem item = null;

                // The gallery branch builds the gallery itself plus one seed button. The button,
                // not the gallery, receives the common properties and images.
                if (itemType == (int)InventorRibbonAPI.RibbonItemType.kGallery)
                {
                    InvFlowRibbonGallery gallery = APISupport.APIObjectsCreator.CreateGallery(strItemId);
                    // When a wrapper supplied a defining control, the gallery takes that control's
                    // Text and Name; a direct call only has strButtonText, and Name is left as
                    // created.
                    if (s_ControlUsedForCreate != null)
                    {
                        (gallery as RibbonItem).Text = s_ControlUsedForCreate.Text;
                        (gallery as RibbonItem).Name = s_ControlUsedForCreate.Name;
                    }
                    else
                    {
                        (gallery as RibbonItem).Text = strButtonText;
                    }

                    // The width means different things per mode: in dropdown mode it sets
                    // FlowWidth, and in list mode FlowWindowWidth. The long is cast to int without
                    // checking, so values above the int range keep only their low 32 bits.
                    gallery.DisplayMode = (bDisplayAsComboBox) ? GalleryDisplayMode.Dropdown : GalleryDisplayMode.List;
                    if (bDisplayAsComboBox)
                    {
                        (gallery as Autodesk.Ribbon.FlowRibbon.FlowRibbonGallery).FlowWidth = (int)lWidth;
                    }
                    else
                    {
                        (gallery as Autodesk.Ribbon.FlowRibbon.FlowRibbonGallery).FlowWindowWidth = (int)lWidth;
                    }

                    // The seed button shares the gallery's id and is added as the gallery's first
                    // item; AddToRibbonMultiItem later appends further buttons to the same Items
                    // collection.
                    InvFlowRibbonButton button = APISupport.APIObjectsCreator.CreateButton(strItemId);

                    if (!SetRibbonItemCommonProperties(button,
                                                strItemId,
                                                bIsBuildin,
                                                strButtonText,
                                                strTooltip,
                                                strDescription,
                                                hImage,
                                                hLargeImage,
                                                bShowText,
                                                bUseLargeIcon))
                    {
                        // A failure on the seed button discards the whole gallery, which is not
                        // inserted in the panel.
                        return false;
                    }

                    gallery.Items.Add(button);

                    item = gallery;
                }
                else
                {
                    // Non-gallery types follow the same toggle-or-split choice as the toolbar
                    // method, including false for types that SetSplitButtonType rejects.
                    RibbonListButton splitBtn = null;
                    if (itemType == (int)InventorRibbonAPI.RibbonItemType.kToggle)
                    {
                        InvFlowRibbonChecklistButton checkBtn = APISupport.APIObjectsCreator.CreateChecklistButton(strItemId);
                        splitBtn = checkBtn;
                    }
                    else
                    {
                        InvFlowRibbonSplitButton split = APISupport.APIObjectsCreator.CreateSplitButton(strItemId);
                        if (!SetSplitButtonType(split, itemType))
                            return false;

                        splitBtn = split;
                    }

                    if (!SetRibbonItemCommonProperties(splitBtn,
                                            strItemId,
                                            bIsBuildin,
                                            strButtonText,
                                            strTooltip,
                                            strDescription,
                                            hImage,
                                            hLargeImage,
                                            bShowText,
                                            bUseLargeIcon))
                    {
                        return false;
                    }

                    item = splitBtn;
                }

                // Unlike the toolbar method, an anchor id that can't be found is a failure here.
                // The new control is dropped before it is inserted.
                RibbonItem afterControl = null;
                if (!string.IsNullOrEmpty(strItemIdAfter))
                {
                    afterControl = FindRibbonControl(panel, strItemIdAfter);
                    if (afterControl == null)
                        return false;
                }

                // With an anchor, the control goes beside it and bIsSlideOut is not consulted, so
                // the anchor's position alone decides which side it lands on.
                if (afterControl != null)
                {
                    panelSource.InsertItem(item, afterControl, bAfter);
                }
                else
                {
                    // Without an anchor, a main-panel request inserts before any slideout, so the
                    // control stays out of the slideout; a plain append is only used when there is
                    // no slideout.
                    if (!bIsSlideOut)
                    {
                        if (panelSource.HasSlideout())
                        {
                            panelSource.InsertBeforeSlideout(item);
                        }
                        else
                        {
                            panelSource.AddItem(item);
                        }
                    }
                    else
                    {
                        // A slideout request creates the slideout if the panel has none. Appending
                        // then puts the control at the end, past the slideout boundary, which is
                        // why the main-panel path above avoids a plain append.
                        if (!panelSource.HasSlideout())
                        {
                            panelSource.AddSlideout();
                        }
                        panelSource.AddItem(item);
                    }
                }
            }

            // Re-flow the ribbon panel
            panelSource.NeedsReflow = true;

            // Also reached on the move path, so both existing and new controls leave the panel
            // flagged for reflow.
            return true;
        }

        /// <summary>
        /// Ribbon-panel wrapper that takes its look from a ribbon-defined control found by
        /// strItemId. bExisted is passed through by reference, so the caller sees whether the base
        /// call moved or created.
        /// </summary>
        public bool AddRibbonMultiCommandItemWithDef(string strRibbonId,
                                    string strTabId,
                                    string strPanelId,
                                    string strItemId,
                                    int itemType,
                                    bool bIsBuildin,
                                    string strItemIdAfter,
                                    bool bAfter,
                                    string sRibbonForDef,
                                    string sTabForDef,
                                    string sPanelForDef,
                                    string sParentCmdForDef,
                                    bool bShowText,
                                    bool bUseLargeIcon,
                                    bool bDisplayAsComboBox,
                                    long lWidth,
                                    bool bIsSlideOut,
                                    ref bool bExisted)
        {
            RibbonItem control = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            // The gallery branch of the base method reads this field for Text and Name, so it has
            // to be set before the call.
            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddRibbonMultiCommandItem(strRibbonId,
                                strTabId,
                                strPanelId,
                                strItemId,
                                itemType,
                                bIsBuildin,
                                strItemIdAfter,
                                bAfter,
                                empty,
                                empty,
                                empty,
                                System.IntPtr.Zero,
                                System.IntPtr.Zero,
                                bShowText,
                                bUseLargeIcon,
                                bDisplayAsComboBox,
                                lWidth,
                                bIsSlideOut,
                                ref bExisted);
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Help-defined counterpart of AddRibbonMultiCommandItemWithDef; only the source of the
        /// defining control differs.
        /// </summary>
        public bool AddRibbonMultiCommandItemWithHelpDef(string strRibbonId,
                                    string strTabId,
                                    string strPanelId,
                                    string strItemId,
                                    int itemType,
                                    bool bIsBuildin,
                                    string strItemIdAfter,
                                    bool bAfter,
                                    string sParentCmdForDef,
                                    bool bShowText,
                                    bool bUseLargeIcon,
                                    bool bDisplayAsComboBox,
                                    long lWidth,
                                    bool bIsSlideOut,
                                    ref bool bExisted)
        {
            RibbonItem control = GetHelpCommandItem(sParentCmdForDef, strItemId);

            if (control == null)
                return false;

            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddRibbonMultiCommandItem(strRibbonId,
                                strTabId,
                                strPanelId,
                                strItemId,
                                itemType,
                                bIsBuildin,
                                strItemIdAfter,
                                bAfter,
                                empty,
                                empty,
                                empty,
                                System.IntPtr.Zero,
                                System.IntPtr.Zero,
                                bShowText,
                                bUseLargeIcon,
                                bDisplayAsComboBox,
                                lWidth,
                                bIsSlideOut,
                                ref bExisted);
            // Reset unconditionally, so the next direct call to AddRibbonMultiCommandItem takes
            // strButtonText for gallery text again.
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Adds a child command, named strInternalCmdName, to an existing parent control identified
        /// by strItemId. The target is chosen by which ids are empty. An empty ribbon id means the
        /// application menu. An empty tab id means that ribbon's quick access toolbar. Otherwise
        /// the named tab and panel are searched, where the parent may be a gallery or a list
        /// button. Each path rejects or accepts duplicates, builds the child, applies common
        /// properties and inserts it at the anchor or the end.
        /// </summary>
        public bool AddToRibbonMultiItem(string strRibbonId,
                                            string strTabId,
                                            string strPanelId,
                                            string strItemId,
                                            int parentItemType,
                                            bool bIsBuildin,
                                            string strItemIdAfter,
                                            bool bAfter,
                                            string strInternalCmdName,
                                            string strButtonText,
                                            string strTooltip,
                                            string strDescription,
                                            IntPtr hImage,
                                            IntPtr hLargeImage,
                                            bool bShowText,
                                            bool bUseLargeIcon)
        {
            // The application menu is global to ComponentManager, so no ribbon is looked up on
            // this path and tab and panel ids are ignored.
            if (string.IsNullOrEmpty(strRibbonId))
            {
                InvApplicationMenuItem appMenu = null;
                foreach (RibbonItem item in ComponentManager.ApplicationMenu.MenuContent.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        // The as cast yields null for top-level items of any other type, and the
                        // call then returns false just as it does when no id matches.
                        appMenu = item as InvApplicationMenuItem;
                        break;
                    }
                }

                if (appMenu == null)
                    return false;

                // The child is built under strInternalCmdName; a toggle parent type makes it
                // checkable. Only on this path the showText and large-icon arguments are passed as
                // true whatever the caller gave.
                InvApplicationMenuItem newApp = APISupport.APIObjectsCreator.CreateApplicationMenuItem(strInternalCmdName);
                if (parentItemType == (int)InventorRibbonAPI.RibbonItemType.kToggle)
                {
                    newApp.IsCheckable = true;
                }

                if (!SetRibbonItemCommonProperties(newApp,
                                                strInternalCmdName,
                                                bIsBuildin,
                                                strButtonText,
                                                strTooltip,
                                                strDescription,
                                                hImage,
                                                hLargeImage,
                                                true,
                                                true))
                {
                    return false;
                }

                // Anchor arithmetic matches the toolbar method. Children X, Y with anchor Y at
                // index 1 give insertion at 2 when bAfter is true and at 1 otherwise.
                if (!string.IsNullOrEmpty(strItemIdAfter))
                {
                    int itemIndex = 0;
                    RibbonItem item = null;
                    foreach (RibbonItem rItem in appMenu.Items)
                    {
                        if (string.Compare(GetControlId(rItem), strItemIdAfter) == 0)
                        {
                            item = rItem;
                            break;
                        }
                        itemIndex++;
                    }

                    if (item != null)
                    {
                        appMenu.Items.Insert((bAfter) ? itemIndex + 1 : itemIndex, newApp);
                    }
                    else
                    {
                        // A given anchor that is missing fails without inserting; only an empty
                        // anchor id means append.
                        return false; // map to not found
                    }
                }
                else
                {
                    appMenu.Items.Add(newApp);
                }

                return true;
            }

            InvFlowRibbonControl ribbon = GetRibbon(strRibbonId);
            if (ribbon == null)
                return false;

            RibbonListButton parentControl = null;
            InvFlowRibbonGallery gallery = null;

            // In the toolbar only list-button parents are recognised; gallery stays null, so
            // galleries are handled only on the panel path.
            if (string.IsNullOrEmpty(strTabId))
            {
                Autodesk.Windows.ToolBars.QuickAccessToolBarSource qat = QATUtil.GetQatSource(strRibbonId);
                foreach (RibbonItem item in qat.Items)
                {
                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        parentControl = item as RibbonListButton;
                        break;
                    }
                }
            }
            else
            {
                RibbonTab tab = ribbon.FindTab(strTabId);
                if (tab == null)
                    return false;

                RibbonPanel panel = tab.FindPanel(strPanelId);
                if (panel == null)
                    return false;

                // The panel is scanned with the same flow enumerator as FindRibbonControl, but
                // both casts are kept, since the matched item may be a gallery or a list button.
                RibbonItemEnumerator itemList = FlowRibbonPanel.GetFlowItemEnumerator(panel);
                itemList.Reset();

                while (itemList.MoveNext())
                {
                    RibbonItem item = itemList.Current;

                    if (string.Compare(GetControlId(item), strItemId) == 0)
                    {
                        parentControl = item as RibbonListButton;
                        gallery = item as InvFlowRibbonGallery;
                        break;
                    }
                }
            }

            // The gallery is checked first. A matched gallery returns from inside this block and
            // never reaches the list-button code below.
            if (gallery != null)
            {
                foreach (RibbonItem item in gallery.Items)
                {
                    // A child with the same name already in the gallery counts as success only if
                    // the gallery's flow item has a non-null PlaceHolder; otherwise the duplicate
                    // returns false.
                    if (string.Compare(GetControlId(item), strInternalCmdName) == 0)
                    {
                        IFlowRibbonItem flowItem = gallery as IFlowRibbonItem;
                        if (flowItem != null && flowItem.FlowItem.PlaceHolder != null)
                        {
                            return true;
                        }

                        return false;
                    }
                }

                // Gallery children are plain buttons, and parentItemType has no effect on this
                // path.
                InvFlowRibbonButton newBtn = APISupport.APIObjectsCreator.CreateButton(strInternalCmdName);

                if (!SetRibbonItemCommonProperties(newBtn,
                                                    strInternalCmdName,
                                                    bIsBuildin,
                                                    strButtonText,
                                                    strTooltip,
                                                    strDescription,
                                                    hImage,
                                                    hLargeImage,
                                                    bShowText,
                                                    bUseLargeIcon))
                {
                    return false;
                }

                // Same index and anchor rules as the other insert blocks, applied to the gallery's
                // Items.
                if (!string.IsNullOrEmpty(strItemIdAfter))
                {
                    int itemIndex = 0;
                    RibbonItem item = null;
                    foreach (RibbonItem rItem in gallery.Items)
                    {
                        if (string.Compare(GetControlId(rItem), strItemIdAfter) == 0)
                        {
                            item = rItem;
                            break;
                        }
                        itemIndex++;
                    }

                    if (item != null)
                    {
                        gallery.Items.Insert((bAfter) ? itemIndex + 1 : itemIndex, newBtn);
                    }
                    else
                    {
                        return false; // map to not found
                    }
                }
                else
                {
                    gallery.Items.Add(newBtn);
                }

                return true;
            }

            // Null here covers three cases: no item had the id, the toolbar or panel item was not
            // a list button, and an empty toolbar.
            if (parentControl == null)
                return false;

            // The duplicate rule matches the gallery case: an existing child name succeeds only
            // when the parent's flow item has a non-null PlaceHolder.
            foreach (RibbonItem item in parentControl.Items)
            {
                if (string.Compare(GetControlId(item), strInternalCmdName) == 0)
                {
                    IFlowRibbonItem flowItem = parentControl as IFlowRibbonItem;
                    if (flowItem != null && flowItem.FlowItem.PlaceHolder != null)
                    {
                        return true;
                    }

                    return false;
                }
            }

            RibbonItem newCmd = null;
            InvFlowRibbonCommandItem command = APISupport.APIObjectsCreator.CreateCommandItem(strInternalCmdName);
            // Children of a toggle parent are checkable, matching the checklist button made for
            // kToggle in the create methods; other parent types get ordinary command items.
            command.IsCheckable = (parentItemType == (int)InventorRibbonAPI.RibbonItemType.kToggle);
            newCmd = command;

            if (newCmd == null)
                return false;

            // A failure here leaves the parent's item list unchanged, since insertion only happens
            // below.
            if (!SetRibbonItemCommonProperties(newCmd,
                                                strInternalCmdName,
                                                bIsBuildin,
                                                strButtonText,
                                                strTooltip,
                                                strDescription,
                                                hImage,
                                                hLargeImage,
                                                bShowText,
                                                bUseLargeIcon))
            {
                return false;
            }

            // Insertion follows the same anchor rules as above; a missing anchor returns false
            // without adding the child.
            if (!string.IsNullOrEmpty(strItemIdAfter))
            {
                int itemIndex = 0;
                RibbonItem item = null;
                foreach (RibbonItem rItem in parentControl.Items)
                {
                    if (string.Compare(GetControlId(rItem), strItemIdAfter) == 0)
                    {
                        item = rItem;
                        break;
                    }
                    itemIndex++;
                }

                if (item != null)
                {
                    parentControl.Items.Insert((bAfter) ? itemIndex + 1 : itemIndex, newCmd);
                }
                else
                {
                    return false; // map to not found
                }
            }
            else
            {
                parentControl.Items.Add(newCmd);
            }

            return true;
        }

        /// <summary>
        /// Child-command wrapper whose defining control is looked up by strInternalCmdName, the
        /// child, rather than by the parent id strItemId. It passes the same ribbon, tab and panel
        /// arguments to AddToRibbonMultiItem.
        /// </summary>
        public bool AddToRibbonMultiItemWithDef(string strRibbonId,
                                            string strTabId,
                                            string strPanelId,
                                            string strItemId,
                                            int parentItemType,
                                            bool bIsBuildin,
                                            string strItemIdAfter,
                                            bool bAfter,
                                            string strInternalCmdName,
                                            string sRibbonForDef,
                                            string sTabForDef,
                                            string sPanelForDef,
                                            string sParentCmdForDef,
                                            bool bShowText,
                                            bool bUseLargeIcon)
        {
            RibbonItem control = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);

            if (control == null)
                return false;

            // Held for the length of the base call and cleared just after it, as in the other
            // wrappers.
            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddToRibbonMultiItem(strRibbonId,
                                                strTabId,
                                                strPanelId,
                                                strItemId,
                                                parentItemType,
                                                bIsBuildin,
                                                strItemIdAfter,
                                                bAfter,
                                                strInternalCmdName,
                                                empty,
                                                empty,
                                                empty,
                                                System.IntPtr.Zero,
                                                System.IntPtr.Zero,
                                                bShowText,
                                                bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return rt;
        }

        /// <summary>
        /// Help-defined variant for child commands; as in AddToRibbonMultiItemWithDef, the lookup
        /// key is the child name strInternalCmdName.
        /// </summary>
        public bool AddToRibbonMultiItemWithHelpDef(string strRibbonId,
                                            string strTabId,
                                            string strPanelId,
                                            string strItemId,
                                            int parentItemType,
                                            bool bIsBuildin,
                                            string strItemIdAfter,
                                            bool bAfter,
                                            string strInternalCmdName,
                                            string sParentCmdForDef,
                                            bool bShowText,
                                            bool bUseLargeIcon)
        {
            RibbonItem control = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);

            if (control == null)
                return false;

            s_ControlUsedForCreate = control;
            string empty = "";
            bool rt = AddToRibbonMultiItem(strRibbonId,
                                                strTabId,
                                                strPanelId,
                                                strItemId,
                                                parentItemType,
                                                bIsBuildin,
                                                strItemIdAfter,
                                                bAfter,
                                                strInternalCmdName,
                                                empty,
                                                empty,
                                                empty,
                                                System.IntPtr.Zero,
                                                System.IntPtr.Zero,
                                                bShowText,
                                                bUseLargeIcon);
            // Cleared whatever the outcome, so later child additions without a definition don't
            // inherit this one.
            s_ControlUsedForCreate = null;
            return rt;
        }
    }
}
