using System;
using JalbeMex.InvAIRLookResources;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// CUI customization Ribbon API support
    /// This class is internal and should be used by InvCustomUI_vista.dll only!
    /// </summary>
    public partial class APISupport
    {
        /// <summary>
        /// Add items to the Ribbon Help button menu 
        /// </summary>
        /// <param name="strItemId">Id of the help menu item to add the new item to</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="strButtonText">Button text</param>
        /// <param name="strTooltip">Tooltip text</param>
        /// <param name="strDescription">Button description</param>
        /// <param name="hImage">Icon bitmap</param>
        /// <param name="hLargeImage">Large icon bitmap</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddToRibbonHelpMultiItem(string strItemId, bool bIsBuildin, string strItemIdAfter, bool bAfter,
            string strInternalCmdName, string strButtonText, string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText, bool bUseLargeIcon)
        {
          // The help menu is two levels deep. strItemId chooses a top-level RibbonMenuItem of the
          // Help button, and the new item is added inside it.
          RibbonListButton buttonHelp = ComponentManager.HelpButton;

          RibbonMenuItem paneToAdd = null;
          foreach (RibbonItem item in buttonHelp.Items)
          {
              if (String.Compare(APISupport.GetControlId(item), strItemId) == 0)
              {
                  // A match that is not a RibbonMenuItem becomes null and is reported as not
                  // found.
                  paneToAdd = item as RibbonMenuItem;
                  break;
              }
          }
          if (paneToAdd == null) return false;

          // Duplicate command names are rejected within the target submenu only. The same command
          // may still appear under another help item.
          foreach (RibbonItem item in paneToAdd.Items)
          {
              if (String.Compare(APISupport.GetControlId(item), strInternalCmdName) == 0) return false;
          }

          InvFlowRibbonMenuItem menuItem = APIObjectsCreator.CreateFlowMenuItem(strInternalCmdName);
          // Fails before any insertion, so a failed property setup leaves the menu unchanged. The
          // last two arguments are fixed as true and false here, and bShowText and bUseLargeIcon
          // are not passed on.
          if (!SetRibbonItemCommonProperties(menuItem, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, false))
              return false;
          // With an anchor id, a missing anchor fails rather than falling back to appending. Index
          // is the anchor's position, so for an anchor at position 2, bAfter inserts at 3 and
          // otherwise at 2.
          if (!String.IsNullOrEmpty(strItemIdAfter))
          {
              int index = 0;
              RibbonItem houseItem = null;
              foreach (RibbonItem item in paneToAdd.Items)
              {
                  if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                  {
                      houseItem = item;
                      break;
                  }
                  index++;
              }
              if (houseItem != null)
              {
                  paneToAdd.Items.Insert(bAfter ? (index + 1) : index, menuItem);
              }
              else
                  return false;
          }
          else
              paneToAdd.Items.Add(menuItem);
          return true;
        }

        /// <summary>
        /// Add items to the Ribbon Help button menu with default values from ribbon command
        /// </summary>
        /// <param name="strItemId">Id of the help menu item to add the new item to</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="sRibbonForDef">Ribbon of the command for which creates new control</param>
        /// <param name="sTabForDef">Tab of the command for which creates new control</param>
        /// <param name="sPanelForDef">Panel of the command for which creates new control</param>
        /// <param name="sParentCmdForDef">Parent command of the command for which creates new control</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddToHelpMultiItemWithDef(string strItemId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sRibbonForDef, string sTabForDef, string sPanelForDef, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // The source command is looked up by ribbon, tab, panel and parent, using the same
            // command name as the new item.
            RibbonItem controlToTakeDefFrom = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);
            if (controlToTakeDefFrom == null) return false;
            // The source control is left in a static field for the property setup in the call
            // below, which gets empty text and zero image handles. It is cleared right after the
            // call.
            s_ControlUsedForCreate = controlToTakeDefFrom;
            string strEmpty = "";
            // Any null or failure from the lookup above has already returned false, so the static
            // field is only set while a real source control exists.
            bool bRet = AddToRibbonHelpMultiItem(strItemId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strEmpty, strEmpty, strEmpty, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bRet;
        }

        /// <summary>
        /// Add items to the Ribbon Help button menu with default values from help item
        /// </summary>
        /// <param name="strItemId">Id of the help menu item to add the new item to</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="sParentCmdForDef">Parent command of the command for which creates new control</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddToHelpMultiItemWithHelpDef(string strItemId, bool bIsBuildin, string strItemIdAfter, bool bAfter, string strInternalCmdName, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // Same as the ribbon-based variant, but the defaults come from an existing help menu
            // command found under sParentCmdForDef.
            RibbonItem controlToTakeDefFrom = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);
            if (controlToTakeDefFrom == null) return false;
            // Set only for the duration of the call below and then cleared.
            s_ControlUsedForCreate = controlToTakeDefFrom;
            string strEmpty = "";
            bool bRet = AddToRibbonHelpMultiItem(strItemId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strEmpty, strEmpty, strEmpty, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bRet;
        }

        /// <summary>
        /// Add separator to the Ribbon Files browser
        /// </summary>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Ribbon File Menu)</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the separator at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strSeparatorName">Return separator name if operation succeeded</param>
        /// <returns>True if operation passed</returns>
        public bool AddFileBrowserSeparator(string strParentCmdId, string strItemIdAfter, bool bAfter, ref string strSeparatorName)
        {
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            InvFlowRibbonSeparator separatorItem = APIObjectsCreator.CreateSeparator();
            // Counting starts at 1, so the first separator in an empty menu is named "Separator1".
            // The name is also returned through strSeparatorName.
            int nNumSepRet = 1;
            if (String.IsNullOrEmpty(strParentCmdId))
            {
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (item is RibbonSeparator) nNumSepRet++;
                }
                separatorItem.Id = "Separator" + nNumSepRet.ToString();
                strSeparatorName = "Separator" + nNumSepRet.ToString();

                int index = 0;
                RibbonItem houseItem = null;
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    foreach (RibbonItem item in appMenu.MenuContent.Items)
                    {
                        if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                        {
                            // Only ApplicationMenuItem anchors are accepted at the root. Any other
                            // type or a missing id leaves houseItem null, and the separator is
                            // then appended at the end instead of failing.
                            houseItem = item as ApplicationMenuItem;
                            break;
                        }
                        index++;
                    }
                }
                if (houseItem != null)
                {
                    // Index 0 with "before" would make the separator the first entry, which this
                    // menu does not allow. Inserting after the first item is allowed.
                    if ((index == 0) && (!bAfter)) return false;//separator can not be added as first element in the FileBrowser
                    ComponentManager.ApplicationMenu.MenuContent.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                }
                else
                    ComponentManager.ApplicationMenu.MenuContent.Items.Add(separatorItem);
            }
            else
            {
                // A parent must be an ApplicationMenuItem at the top level of the file menu.
                // Deeper nesting is not searched.
                ApplicationMenuItem parentMenuItem = null;
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (String.Compare(APISupport.GetControlId(item), strParentCmdId) == 0)
                    {
                        parentMenuItem = item as ApplicationMenuItem;
                        break;
                    }
                }
                //check for existing parent menu
                if (parentMenuItem == null) return false;
                foreach (RibbonItem item in parentMenuItem.Items)
                {
                    if (item is RibbonSeparator) nNumSepRet++;
                }

                separatorItem.Id = "Separator" + nNumSepRet.ToString();
                strSeparatorName = "Separator" + nNumSepRet.ToString();
                RibbonItem houseItem = null;
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    int index = 0;
                    foreach (RibbonItem item in parentMenuItem.Items)
                    {
                        if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                        {
                            houseItem = item;
                            break;
                        }
                        index++;
                    }
                    // Unlike the root branch, an anchor id that is not found under a parent makes
                    // the call fail.
                    if (houseItem != null)
                    {
                        if (index == 0 && !bAfter) return false;
                        parentMenuItem.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                    }
                    else
                        return false;
                }
                else
                    parentMenuItem.Items.Add(separatorItem);
            }
            return true;
        }

        /// <summary>
        /// Add separator to the Ribbon Help
        /// </summary>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Ribbon Help Menu)</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the separator at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strSeparatorName">Return separator name if operation succeeded</param>
        /// <returns>True if operation passed</returns>
        public bool AddHelpSeparator(string strParentCmdId, string strItemIdAfter, bool bAfter, ref string strSeparatorName)
        {
          // The Help button's own items form the root level here. Separators are counted in
          // whichever collection receives the new one.
          RibbonItemCollection menuItemsToAdd = ComponentManager.HelpButton.Items;
          InvFlowRibbonSeparator separatorItem = APIObjectsCreator.CreateSeparator();
          int nNumSepRet = 1;
          if (String.IsNullOrEmpty(strParentCmdId))
          {
            foreach (RibbonItem item in menuItemsToAdd)
            {
              if (item is RibbonSeparator) nNumSepRet++;
            }
            separatorItem.Id = "Separator" + nNumSepRet.ToString();
            strSeparatorName = "Separator" + nNumSepRet.ToString();

            int index = 0;
            // Anchors are cast to RibbonMenuItem. A matching item of another type leaves houseItem
            // null, so the separator is appended rather than the call failing.
            RibbonMenuItem houseItem = null;
            if (!String.IsNullOrEmpty(strItemIdAfter))
            {
              foreach (RibbonItem item in menuItemsToAdd)
              {
                if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                {
                  houseItem = item as RibbonMenuItem;
                  break;
                }

                index++;
              }
            }
            if (houseItem != null)
            {
              //separator can not be added as first element in the Help
              if ((index == 0) && (!bAfter)) return false;
              ComponentManager.HelpButton.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
            }
            else
              ComponentManager.HelpButton.Items.Add(separatorItem);
          }
          else
          {
            // Nested help separators need a RibbonMenuItem parent at the top level of the Help
            // button.
            RibbonMenuItem parentMenuItem = null;
            foreach (RibbonItem item in menuItemsToAdd)
            {
              if (String.Compare(APISupport.GetControlId(item), strParentCmdId) == 0)
              {
                parentMenuItem = item as RibbonMenuItem;
                break;
              }
            }
            //check for existing parent menu
            if (parentMenuItem == null) return false;
            foreach (RibbonItem item in parentMenuItem.Items)
            {
              if (item is RibbonSeparator) nNumSepRet++;
            }

            separatorItem.Id = "Separator" + nNumSepRet.ToString();
            strSeparatorName = "Separator" + nNumSepRet.ToString();
            RibbonItem houseItem = null;
            if (!String.IsNullOrEmpty(strItemIdAfter))
            {
              int index = 0;
              foreach (RibbonItem item in parentMenuItem.Items)
              {
                if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                {
                  houseItem = item;
                  break;
                }
                index++;
              }
              if (houseItem != null)
              {
                //separator can not be added as first element in the Help menu
                if (index == 0 && !bAfter) return false;
                parentMenuItem.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
              }
              else
                return false;
            }
            else
              parentMenuItem.Items.Add(separatorItem);
          }
          return true;
        }

        /// <summary>
        /// Add separator to the Ribbon Quick access toolbar
        /// </summary>
        /// <param name="strRibbonId">Ribbon id that identifies what Ribbon the control is part of</param>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to QAT)</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the separator at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strSeparatorName">Return separator name if operation succeeded</param>
        /// <returns>True if operation passed</returns>
        public bool AddQATSeparator(string strRibbonId, string strParentCmdId, string strItemIdAfter, 
            bool bAfter, ref string strSeparatorName)
        {
            // The ribbon must exist even though only its id is used afterwards, to get the QAT
            // source.
            InvFlowRibbonControl invRibbon = GetRibbon(strRibbonId);
            if (invRibbon == null) return false;

            InvFlowRibbonSeparator separatorItem = APIObjectsCreator.CreateSeparator();
            // The QAT is edited through its source collection. At the root level the result only
            // reaches the toolbar through the UpdateCurrentQat call below.
            Autodesk.Windows.ToolBars.QuickAccessToolBarSource qatSource = QATUtil.GetQatSource(strRibbonId);
            RibbonItemCollection qatItems = qatSource.Items;

            int nNumSepRet = 1;
            if (String.IsNullOrEmpty(strParentCmdId))
            {
                foreach (RibbonItem item in qatItems)
                {
                    if (item is RibbonSeparator) nNumSepRet++;
                }
                separatorItem.Id = "Separator" + nNumSepRet.ToString();
                strSeparatorName = "Separator" + nNumSepRet.ToString();

                int index = 0;
                RibbonItem houseItem = null;
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    foreach (RibbonItem item in qatItems)
                    {
                        if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                        {
                            houseItem = item;
                            break;
                        }
                        index++;
                    }
                }
                // At the root, an anchor id that is missing falls back to appending. Under a
                // parent, the same case fails.
                if (houseItem != null)
                {
                    //separator can not be added as first element in the qat
                    if ((index == 0) && (!bAfter)) return false;
                    qatSource.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                }
                else
                    qatSource.Items.Add(separatorItem);

                // Pushes the edited source back for this ribbon. The nested branch changes the
                // parent button's Items directly and does not make this call.
                QATUtil.UpdateCurrentQat(strRibbonId, qatSource);
            }
            else
            {
                // Only a RibbonListButton can act as a QAT parent. Any other item with a matching
                // id leaves parentItem null, and the call fails.
                RibbonListButton parentItem = null;
                foreach (RibbonItem item in qatItems)
                {
                    if (String.Compare(APISupport.GetControlId(item), strParentCmdId) == 0)
                    {
                        parentItem = item as RibbonListButton;
                        break;
                    }
                }
                //check for existing parent menu
                if (parentItem == null) return false;
                foreach (RibbonItem item in parentItem.Items)
                {
                    if (item is RibbonSeparator) nNumSepRet++;
                }

                separatorItem.Id = "Separator" + nNumSepRet.ToString();
                strSeparatorName = "Separator" + nNumSepRet.ToString();
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    int index = 0;
                    RibbonItem houseItem = null;
                    foreach (RibbonItem item in parentItem.Items)
                    {
                        if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                        {
                            houseItem = item;
                            break;
                        }
                        index++;
                    }
                    if (houseItem != null)
                    {
                        //separator can not be added as first element in the qat items
                        if (index == 0 && !bAfter) return false;
                        parentItem.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                    }
                    else
                        return false;
                }
                else
                    parentItem.Items.Add(separatorItem);
            }
            return true;
        }

        /// <summary>
        /// Add separator to the Ribbon
        /// </summary>
        /// <param name="strRibbonId">Ribbon id that identifies what Ribbon the control is part of</param>
        /// <param name="strTabId">Tab id that identifies what Ribbon Tab the control is part of</param>
        /// <param name="strPanelId">Panel id that identifies what Ribbon Panel the control is part of</param>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Panel)</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the separator at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="bIsSlideOut">True if add slideout item</param>
        /// <param name="strSeparatorName">Return separator name if operation succeeded</param>
        /// <returns>True if operation passed</returns>
        public bool AddRibbonSeparator(string strRibbonId, string strTabId, string strPanelId, string strParentCmdId, 
            string strItemIdAfter, bool bAfter, bool bIsSlideOut, ref string strSeparatorName)
        {
            // Ribbon, tab, panel and panel source must all resolve. Any missing level fails before
            // the separator is named or placed.
            InvFlowRibbonControl invRibbon = GetRibbon(strRibbonId);
            if (invRibbon == null) return false;
            Autodesk.Ribbon.FlowRibbon.FlowRibbonTab tabToAdd = invRibbon.FindTab(strTabId) as Autodesk.Ribbon.FlowRibbon.FlowRibbonTab;
            if (tabToAdd == null) return false;
            Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel panelToAdd = tabToAdd.FindPanel(strPanelId) as Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel;
            if (panelToAdd == null) return false;
            Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource panelSource = GetRibbonPanelSource(panelToAdd);
            if (panelSource == null) return false;

            InvFlowRibbonSeparator separatorItem = APIObjectsCreator.CreateSeparator();
            int nNumSepRet = 1;
            RibbonItem houseItem = null;
            if (String.IsNullOrEmpty(strParentCmdId))
            {
                // The panel's flow items are walked to count the separators already there. The new
                // id is "Separator" plus that count plus one, so with two separators present the
                // id becomes "Separator3". The id is not checked against existing ids, so it can
                // repeat one already in use after a separator has been removed.
                RibbonItemEnumerator flowItemEnumerator = Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel.GetFlowItemEnumerator(panelToAdd);
                flowItemEnumerator.Reset();
                while (flowItemEnumerator.MoveNext())
                {
                    RibbonItem item = flowItemEnumerator.Current;
                    if (item is RibbonSeparator) nNumSepRet++;
                }
                separatorItem.Id = "Separator" + nNumSepRet.ToString();
                strSeparatorName = "Separator" + nNumSepRet.ToString();
                
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    // In the panel branch a missing anchor fails at once, unlike the root branches
                    // of the menus.
                    houseItem = FindRibbonControl(panelToAdd, strItemIdAfter);
                    if (houseItem == null) return false;
                }
                if (houseItem != null)
                {
                    // The anchor must sit on the side of the slide-out break that bIsSlideOut asks
                    // for: IsItemInMainPanel returning true is only accepted when bIsSlideOut is
                    // false, and false only when it is true. Otherwise the call fails instead of
                    // moving the separator across the break.
                    if (panelSource.IsItemInMainPanel(houseItem) != bIsSlideOut)
                    {
                        //check if strItemIdAfter is located in multi Row
                        bool bFound = false;
                        bool bSlideOutUsed = false;
                        // Only the top-level OriginalItems are walked, in order, so the check
                        // below only looks inside row panels on the requested side of the panel
                        // break.
                        RibbonItemCollection panelItems = panelSource.OriginalItems;
                        foreach (RibbonItem item in panelItems)
                        {
                            // Once a RibbonPanelBreak is met, every later item counts as
                            // slide-out. The loop stops as soon as that state differs from
                            // bIsSlideOut, so with bIsSlideOut false only the rows before the
                            // break are searched.
                            if (item is RibbonPanelBreak) bSlideOutUsed = true;
                            if (bSlideOutUsed != bIsSlideOut) break;
                            if (item is RibbonRowPanel)
                            {
                                RibbonRowPanel panelMultiRow = item as RibbonRowPanel;
                                if (panelMultiRow != null && panelMultiRow.Items != null)
                                {
                                    foreach (RibbonItem rowItem in panelMultiRow.Items)
                                    {
                                        if (String.Compare(APISupport.GetControlId(rowItem), strItemIdAfter) == 0)
                                        {
                                            //cannot add before the first item in the row
                                            if (String.Compare(APISupport.GetControlId(panelMultiRow.Items[0]), strItemIdAfter) == 0 && !bAfter)
                                                return false;
                                            bFound = true;
                                            break;
                                        }
                                    }
                                    if (bFound) break;
                                }
                            }
                        }
                        // InsertItem places the separator relative to the anchor itself. The row
                        // scan above only vetoes positions and never changes where the separator
                        // goes.
                        panelSource.InsertItem(separatorItem, houseItem, bAfter);
                    }
                    else
                        return false;
                }
                else
                {
                    // With no anchor, a main-panel separator goes before the slide-out break if
                    // there is one, so it stays in the main panel. A slide-out separator needs an
                    // existing break and is then appended after it.
                    if (!bIsSlideOut)
                    {
                        if (panelSource.HasSlideout())
                            panelSource.InsertBeforeSlideout(separatorItem);
                        else
                            panelSource.AddItem(separatorItem);
                    }
                    else
                    {
                        if (!panelSource.HasSlideout()) return false;
                        panelSource.AddItem(separatorItem);
                    }
                }
            }
            else
            {
                RibbonListButton parentItem = null;
                InvFlowRibbonGallery parentInvGallery = null;
                // The parent is searched through the panel source's flow enumerator. It may be a
                // list button or a gallery, and each kind has its own Items collection handled
                // below.
                RibbonItemEnumerator flowItemEnumerator = panelSource.GetFlowItemEnumerator();
                flowItemEnumerator.Reset();
                while (flowItemEnumerator.MoveNext())
                {
                    RibbonItem item = flowItemEnumerator.Current;
                    if (String.Compare(APISupport.GetControlId(item), strParentCmdId) == 0)
                    {
                        parentItem = item as RibbonListButton;
                        parentInvGallery = item as InvFlowRibbonGallery;
                        break;
                    }
                }
                // A parent whose id matches but which is neither a RibbonListButton nor an
                // InvFlowRibbonGallery is treated the same as a parent that was not found.
                if (parentItem == null && parentInvGallery == null) return false; //check for existing parent menu

                if (parentItem != null)
                {
                    foreach (RibbonItem item in parentItem.Items)
                    {
                        if (item is RibbonSeparator) nNumSepRet++;
                    }

                    separatorItem.Id = "Separator" + nNumSepRet.ToString();
                    strSeparatorName = "Separator" + nNumSepRet.ToString();
                    if (!String.IsNullOrEmpty(strItemIdAfter))
                    {
                        int index = 0;
                        foreach (RibbonItem item in parentItem.Items)
                        {
                            if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                            {
                                houseItem = item;
                                break;
                            }
                            index++;
                        }
                        if (houseItem != null)
                        {
                            //separator can not be added as first element in the parent item
                            if (index == 0 && !bAfter) return false;
                            parentItem.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                        }
                        else
                            return false;
                    }
                    else
                        parentItem.Items.Add(separatorItem);
                }
                else if (parentInvGallery != null)
                {
                    foreach (RibbonItem item in parentInvGallery.Items)
                    {
                        if (item is RibbonSeparator) nNumSepRet++;
                    }

                    separatorItem.Id = "Separator" + nNumSepRet.ToString();
                    strSeparatorName = "Separator" + nNumSepRet.ToString();
                    if (!String.IsNullOrEmpty(strItemIdAfter))
                    {
                        int index = 0;
                        foreach (RibbonItem item in parentInvGallery.Items)
                        {
                            if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                            {
                                houseItem = item;
                                break;
                            }
                            index++;
                        }
                        if (houseItem != null)
                        {
                            //separator can not be added as first element in the parent item
                            if (index == 0 && !bAfter) return false;
                            parentInvGallery.Items.Insert((bAfter) ? (index + 1) : index, separatorItem);
                        }
                        else
                            return false;
                    }
                    else
                        parentInvGallery.Items.Add(separatorItem);
                }
            }
            // Set only on the success paths that reach this point, so the panel lays itself out
            // again with the new separator. Early returns leave the flag as it was.
            panelSource.NeedsReflow = true;
            return true;
        }

        /// <summary>
        /// Add command button to the Ribbon Files browser
        /// </summary>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Ribbon File Menu)</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="strButtonText">Button text</param>
        /// <param name="strTooltip">Tooltip text</param>
        /// <param name="strDescription">Button description</param>
        /// <param name="hImage">Icon bitmap</param>
        /// <param name="hLargeImage">Large icon bitmap</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddFileBrowserCommandButton(string strParentCmdId, bool bIsBuildin, 
            string strItemIdAfter, bool bAfter, string strInternalCmdName, string strButtonText, 
            string strTooltip, string strDescription, IntPtr hImage, IntPtr hLargeImage, bool bShowText,
            bool bUseLargeIcon)
        {
            ApplicationMenu appMenu = ComponentManager.ApplicationMenu;
            if (String.IsNullOrEmpty(strParentCmdId))
            {
                // A root-level file menu item needs a command name, which is also checked for
                // duplicates among the top-level items only.
                if (String.IsNullOrEmpty(strInternalCmdName)) return false;
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (String.Compare(APISupport.GetControlId(item), strInternalCmdName) == 0) return false;
                }

                InvApplicationMenuItem ribbonMenuItem = APIObjectsCreator.CreateApplicationMenuItem(strInternalCmdName);

                // The last two flags are fixed as true and true here, and bShowText and
                // bUseLargeIcon are not used in this branch.
                if (!SetRibbonItemCommonProperties(ribbonMenuItem, strInternalCmdName, bIsBuildin, strButtonText, strTooltip, strDescription, hImage, hLargeImage, true, true))
                    return false;

                int index = 0;
                RibbonItem houseItem = null;
                if (!String.IsNullOrEmpty(strItemIdAfter))
                {
                    foreach (RibbonItem item in appMenu.MenuContent.Items)
                    {
                        if (String.Compare(APISupport.GetControlId(item), strItemIdAfter) == 0)
                        {
                            // Only an ApplicationMenuItem can act as an anchor. Anything else, or
                            // a missing id, appends the new item at the end.
                            houseItem = item as ApplicationMenuItem;
                            break;
                        }
                        index++;
                    }
                }
                if (houseItem != null)
                {
                    ComponentManager.ApplicationMenu.MenuContent.Items.Insert((bAfter) ? (index + 1) : index, ribbonMenuItem);
                }
                else
                    ComponentManager.ApplicationMenu.MenuContent.Items.Add(ribbonMenuItem);
            }
            else
            {
                // Any item type is accepted as a parent here. Its kind is read with
                // GetRibbonCommandItemType and handed to AddToRibbonMultiItem, which does the
                // insertion with empty ribbon, tab and panel ids.
                RibbonItem parentMenuItem = null;
                foreach (RibbonItem item in appMenu.MenuContent.Items)
                {
                    if (String.Compare(APISupport.GetControlId(item), strParentCmdId) == 0)
                    {
                        parentMenuItem = item;
                        break;
                    }
                }
                //check for existing parent menu
                if (parentMenuItem == null) return false;
                // The parent type code tells AddToRibbonMultiItem what kind of container
                // strParentCmdId names.
                int nTypeOfParentButton = GetRibbonCommandItemType(parentMenuItem);
                string strEmptyString = "";
                return AddToRibbonMultiItem(strEmptyString, strEmptyString, strEmptyString, strParentCmdId, nTypeOfParentButton, bIsBuildin, strItemIdAfter, bAfter,
                    strInternalCmdName, strButtonText, strTooltip, strDescription, hImage, hLargeImage, bShowText, bUseLargeIcon);
            }
            return true;
        }

        /// <summary>
        /// Add command button to the Ribbon Files browser menu with default values from ribbon command
        /// </summary>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Ribbon File Menu)</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="sRibbonForDef">Ribbon of the command for which creates new control</param>
        /// <param name="sTabForDef">Tab of the command for which creates new control</param>
        /// <param name="sPanelForDef">Panel of the command for which creates new control</param>
        /// <param name="sParentCmdForDef">Parent command of the command for which creates new control</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddFileBrowserCommandButtonWithDef(string strParentCmdId, bool bIsBuildin,
            string strItemIdAfter, bool bAfter, string strInternalCmdName, string sRibbonForDef, string sTabForDef, string sPanelForDef, 
            string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // Defaults come from the same command on the ribbon. A missing source fails before
            // anything is added.
            RibbonItem controlToTakeDefFrom = GetRibbonCommandItem(sRibbonForDef, sTabForDef, sPanelForDef, sParentCmdForDef, strInternalCmdName);
            if (controlToTakeDefFrom == null) return false;
            // Held only for the call below, which receives empty text and zero image handles in
            // place of real values.
            s_ControlUsedForCreate = controlToTakeDefFrom;
            string strEmpty = "";
            bool bRet = AddFileBrowserCommandButton(strParentCmdId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strEmpty, strEmpty, strEmpty, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bRet;
        }

        /// <summary>
        /// Add items to the Ribbon Files browser menu with default values from help item
        /// </summary>
        /// <param name="strParentCmdId">Parent command identifier (null if need to add as directly to Ribbon File Menu)</param>
        /// <param name="bIsBuildin">True if control should be treated as buildin</param>
        /// <param name="strItemIdAfter">Item id after which the new item will added (null to add the item at the end)</param>
        /// <param name="bAfter">True if add after the strItemIdAfter item, false if before</param>
        /// <param name="strInternalCmdName">Command name</param>
        /// <param name="sParentCmdForDef">Parent command of the command for which creates new control</param>
        /// <param name="bShowText">True to show text</param>
        /// <param name="bUseLargeIcon">True to use a larger icon (if possible)</param>
        /// <returns>True if operation passed</returns>
        public bool AddFileBrowserCommandButtonWithHelpDef(string strParentCmdId, bool bIsBuildin,
            string strItemIdAfter, bool bAfter, string strInternalCmdName, string sParentCmdForDef, bool bShowText, bool bUseLargeIcon)
        {
            // The help menu variant of the default lookup. The static field is set only while the
            // call below runs.
            RibbonItem controlToTakeDefFrom = GetHelpCommandItem(sParentCmdForDef, strInternalCmdName);
            if (controlToTakeDefFrom == null) return false;
            s_ControlUsedForCreate = controlToTakeDefFrom;
            string strEmpty = "";
            bool bRet = AddFileBrowserCommandButton(strParentCmdId, bIsBuildin, strItemIdAfter, bAfter, strInternalCmdName, strEmpty, strEmpty, strEmpty, IntPtr.Zero, IntPtr.Zero, bShowText, bUseLargeIcon);
            s_ControlUsedForCreate = null;
            return bRet;
        }

    }
}
