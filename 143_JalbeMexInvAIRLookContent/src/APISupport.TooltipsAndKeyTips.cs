/*
 * Finds ribbon, quick access toolbar, application menu and help menu items by their control IDs,
 * then changes their visibility, size, text, command ID, tooltips and key tips. In
 * SetRibbonCommandItemInfo and GetRibbonItem, an empty ribbon ID selects the application menu and
 * an empty tab ID selects that ribbon's quick access toolbar; otherwise the tab and panel are
 * resolved before items are matched. A parent ID, when given, leads to a child or referenced
 * control. Progressive tooltip data set through the API is cached in s_CmdToRibbonToolTips by
 * internal command name, and reads check that cache before the live ribbon. Key tips are trimmed,
 * length-checked and checked for clashes within their scope before being stored upper-cased.
 */
namespace JalbeMex.InvAIRLookContent
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using Autodesk.Windows;
    using Ribbon = Autodesk.Ribbon;
    using JalbeMex.InvAIRLookResources;
    using JalbeMex.Util;
    using System.Windows.Controls;

    /// <summary>Defines entry points into the iAIR Look client.</summary>
    public partial class APISupport
    {
        /// <summary>Sets a ribbon command's item information.</summary>
        /// <param name="strRibbonId">The internal name of the ribbon whose button or menu is to be updated.</param>
        /// <param name="tabId">The internal name of the tab whose panel that contains the button whose information is to be updated.</param>
        /// <param name="panelId">The internal name of the panel that contains the button whose information is to be updated.</param>
        /// <param name="parentItemId">The internal name of the button whose information is to be updated.</param>
        /// <param name="childItemId">If updating information for a SplitButton, and the button to be changed is its dropdown child, this is the internal name of that child button. Otherwise, this should be set to the empty string "", or null.</param>
        /// <param name="bShowText">Whether to display the text defined for the button. This property is ignored unless the button is in a flow-enabled ribbon.</param>
        /// <param name="bLargeIcon">Whether to display the large icon, or the small icon for the button.  This property is ignored unless the button is in a flow-enabled ribbon.</param>
        /// <param name="bVisible">Whether to display the button in the ribbon.</param>
        /// <returns>True if the button was successfully found; false otherwise.</returns>
        public bool SetRibbonCommandItemInfo(string strRibbonId, string tabId, string panelId, string parentItemId, string childItemId, bool bShowText, bool bLargeIcon, bool bVisible)
        {
            // Stays null until the application menu search matches, so any failed step falls
            // through to the false return below.
            RibbonItem OutputRibbonItem = null;

            // An empty ribbon ID selects the application menu, where only visibility is applied;
            // bShowText and bLargeIcon are not used on this path.
            if (string.IsNullOrEmpty(strRibbonId))
            {
                if (string.IsNullOrEmpty(parentItemId))
                {
                    return false;
                }

                ApplicationMenu applicationMenu = ComponentManager.ApplicationMenu;
                if (null == applicationMenu)
                {
                    return false;
                }

                foreach (RibbonItem item in applicationMenu.MenuContent.Items)
                {
                    // GetControlId gives the ID compared here; the comparison is ordinal and
                    // case-sensitive, so "Open" and "open" do not match.
                    if (string.Compare(parentItemId, GetControlId(item)) == 0)
                    {
                        // With no child ID the matched top-level entry is the target; otherwise
                        // the search goes one level down into that entry's items.
                        if (string.IsNullOrEmpty(childItemId))
                        {
                            OutputRibbonItem = item;
                        }
                        else
                        {
                            var ribbonMenuItem = (item as InvApplicationMenuItem);
                            if (!ribbonMenuItem.HasItems)
                            {
                                // A parent with no children leaves OutputRibbonItem null, so the
                                // method returns false.
                                break;
                            }

                            foreach (RibbonItem childItem in ribbonMenuItem.Items)
                            {
                                if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                                {
                                    OutputRibbonItem = childItem;
                                    break;
                                }
                            }
                        }
                        // Leaves the outer loop after the first matching parent, whether or not
                        // the child was found.
                        break;
                    }
                }

                if (OutputRibbonItem == null)
                {
                    return false;
                }

                // The item is touched only when the requested visibility differs, so repeated
                // calls with the same value do nothing.
                if (OutputRibbonItem.IsVisible != bVisible)
                {
                    OutputRibbonItem.IsVisible = bVisible;

                    if (OutputRibbonItem is InvApplicationMenuItem)
                    {
                        // Records the forced-off state for application menu items to match the new
                        // visibility: hiding sets it, showing clears it.
                        InvControls.SetForcedOff(OutputRibbonItem, !bVisible);
                    }
                }

                return true;
            }
            else
            {
                RibbonItem ribbonItem = null;
                RibbonPanel ribbonPanel = null;

                // With a ribbon ID but no tab ID, the target is on that ribbon's quick access
                // toolbar; ribbonPanel stays null on this path, so no panel reflow is requested
                // later.
                if (string.IsNullOrEmpty(tabId))
                {
                    Autodesk.Windows.ToolBars.QuickAccessToolBarSource qatsource = QATUtil.GetQatSource(strRibbonId);

                    RibbonItemCollection items = qatsource.Items;

                    foreach (RibbonItem item in items)
                    {
                        if (string.Compare(parentItemId, GetControlId(item)) == 0)
                        {
                            if (string.IsNullOrEmpty(childItemId))
                            {
                                ribbonItem = item;
                            }
                            else
                                ribbonItem = this.GetChildItem(item, childItemId);
                            break;
                        }
                    }
                }
                else
                {
                    // Tab, then panel, are resolved in order; a miss at any level returns false
                    // before any item is changed.
                    InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                    if (null == ribbon)
                    {
                        return false;
                    }

                    RibbonTab rbTab = ribbon.FindTab(tabId);
                    if (null == rbTab)
                    {
                        return false;
                    }

                    ribbonPanel = rbTab.FindPanel(panelId);
                    if (null == ribbonPanel)
                    {
                        return false;
                    }

                    // The flow item enumerator walks the panel's items for ID matching; Reset
                    // starts each pass from the first item.
                    var itemENum = Autodesk.Ribbon.FlowRibbon.FlowRibbonPanel.GetFlowItemEnumerator(ribbonPanel);
                    if (string.IsNullOrEmpty(childItemId))
                    {
                        itemENum.Reset();
                        while (itemENum.MoveNext())
                        {
                            RibbonItem item = itemENum.Current;

                            if (0 == string.Compare(parentItemId, GetControlId(item)))
                            {
                                ribbonItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        RibbonItem parentItem = null;
                        itemENum.Reset();
                        while (itemENum.MoveNext())
                        {
                            RibbonItem item = itemENum.Current;

                            if (string.Compare(parentItemId, GetControlId(item)) == 0)
                            {
                                parentItem = item;
                                break;
                            }
                        }

                        // If no parent matched, parentItem is still null when passed to
                        // GetChildItem.
                        ribbonItem = this.GetChildItem(parentItem, childItemId);
                    }
                }

                if (null == ribbonItem)
                {
                    return false;
                }

                // The item was found, but the call still reports false and changes nothing for
                // galleries.
                if (ribbonItem is InvFlowRibbonGallery)
                {
                    //gallery can not support ShowText and LargeIcon now.
                    return false;
                }

                // Set when visibility, text display or size actually changes; it decides whether
                // the panel is marked for reflow.
                bool bChanged = false;
                if (ribbonItem.IsVisible != bVisible)
                {
                    ribbonItem.IsVisible = bVisible;
                    if (!bChanged)
                        bChanged = true;
                }

                if (ribbonItem.ShowText != bShowText)
                {
                    ribbonItem.ShowText = bShowText;
                    if (!bChanged)
                        bChanged = true;
                }

                // Example: with bLargeIcon true and Size Standard, Size becomes Large, bChanged is
                // set and the images are reloaded so both icon sizes match the item.
                if (ribbonItem.Size != ((bLargeIcon) ? Autodesk.Windows.RibbonItemSize.Large : Autodesk.Windows.RibbonItemSize.Standard))
                {
                    ribbonItem.Size = (bLargeIcon) ? Autodesk.Windows.RibbonItemSize.Large : Autodesk.Windows.RibbonItemSize.Standard;
                    if (!bChanged)
                        bChanged = true;

                    // Images are reloaded by item ID when the resource module knows that ID;
                    // otherwise a checklist button falls back to its own image ID.
                    if (ribbonItem.Id != null && InvAIRLookResources.Module.Resources.Contains(ribbonItem.Id))
                    {
                        ribbonItem.LargeImage = InvFlowRibbonUtil.Image(ribbonItem, true);
                        ribbonItem.Image = InvFlowRibbonUtil.Image(ribbonItem, false);
                    }
                    else if (ribbonItem is InvFlowRibbonChecklistButton)
                    {
                        InvFlowRibbonChecklistButton checkListButton = ribbonItem as InvFlowRibbonChecklistButton;
                        string imageId = InvControls.GetImageId(checkListButton);
                        if (!string.IsNullOrEmpty(imageId) && InvAIRLookResources.Module.Resources.Contains(imageId))
                        {
                            ribbonItem.LargeImage = InvFlowRibbonUtil.Image(imageId, true);
                            ribbonItem.Image = InvFlowRibbonUtil.Image(imageId, false);
                        }
                    }
                }

                // Keeps button layout in step with size: large buttons are vertical and the rest
                // horizontal. This runs even when the size was unchanged, but it does not set
                // bChanged.
                if (ribbonItem is RibbonButton)
                {
                    bool large = (ribbonItem.Size == RibbonItemSize.Large);

                    if ((ribbonItem as RibbonButton).Orientation != ((large) ? System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal))
                        (ribbonItem as RibbonButton).Orientation = (large) ? System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal;
                }

                // Reflow is requested only for panel items whose visibility, text or size changed;
                // on the quick access toolbar path ribbonPanel is null, so nothing is marked.
                if (bChanged)
                {
                    if (null != ribbonPanel)
                    {
                        ((Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource)ribbonPanel.Source).NeedsReflow = true;
                    }
                }
            }
            
            // Reached only from the ribbon branch after the item was found and updated.
            return true;
        }

        #region application menu

        /// <summary>Sets a help button's item information.</summary>
        /// <param name="parentItemId">The internal name of the parent button, whose information is to be updated.</param>
        /// <param name="childItemId">This is the internal name of the child menu item.</param>
        /// <param name="bVisible">Whether to display the item.</param>
        /// <returns>True if the button was successfully found; false otherwise.</returns>
        public bool SetHelpCommandItemInfo(string parentItemId, string childItemId, bool bVisible)
        {
            // Changes only visibility of an entry in the help button menu, or of one of that
            // entry's children, matched by control ID.
            if (string.IsNullOrEmpty(parentItemId))
            {
                return false;
            }

            RibbonItem OutputRibbonItem = null;

            // The help button is cast to RibbonListButton to get its top-level entries.
            RibbonItemCollection items = ((RibbonListButton)ComponentManager.HelpButton).Items;
            foreach (RibbonItem item in items)
            {
                if (string.Compare(parentItemId, GetControlId(item)) == 0)
                {
                    if (string.IsNullOrEmpty(childItemId))
                    {
                        OutputRibbonItem = item;
                    }
                    else
                    {
                        var menuItem = item as RibbonMenuItem;
                        // A parent with no children leaves OutputRibbonItem null, so the method
                        // returns false.
                        if (!menuItem.HasItems)
                        {
                            break;
                        }

                        foreach (RibbonItem childItem in menuItem.Items)
                        {
                            if (string.Compare(childItemId, GetControlId(childItem)) == 0)
                            {
                                OutputRibbonItem = childItem;
                                break;
                            }
                        }
                    }
                    // Stops at the first parent whose ID matches, whether or not the child search
                    // succeeded.
                    break;
                }
            }
            if (OutputRibbonItem == null)
            {
                return false;
            }

            if (OutputRibbonItem.IsVisible != bVisible)
            {
                OutputRibbonItem.IsVisible = bVisible;
            }
            
            return true;
        }
        #endregion

        /// <summary>
        /// Resolves an item on ActiveRibbon for the rename and text methods below, and returns null
        /// when nothing is found. When the tab, panel and item IDs are all given they are used
        /// as-is; otherwise FindRibbonCommandButton looks the command up by internal name.
        /// </summary>
        private RibbonItem _FindRibbonItem(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strItemId)
        {
            RibbonItem ribbonItem = null;
            RibbonPanel rbPanel = null;

            string tabId = strTabId;
            string panelId = strPanelId;
            string itemID = strItemId;

            if (strTabId.Length <= 0 || strPanelId.Length <= 0 || strItemId.Length <= 0)
            {
                // tabId and panelId are passed by ref so the lookup can supply the tab and panel
                // where the command was found, along with the returned item ID.
                itemID = FindRibbonCommandButton(strRibbonId, strInternalCmdName, ref tabId, ref panelId);
            }

            if (null == itemID || itemID.Length <= 0)
            {
                return ribbonItem;
            }

            RibbonTab rbTab = null;
            // Without a tab the panel is searched across the whole ribbon; with one, only inside
            // that tab.
            if (tabId.Length > 0)
            {
                rbTab = ActiveRibbon.FindTab(tabId);
            }
            if (null != panelId && panelId.Length > 0)
            {
                if (null == rbTab)
                {
                    rbPanel = ActiveRibbon.FindPanel(panelId, false);
                }
                else
                {
                    rbPanel = rbTab.FindPanel(panelId);
                }
                
                if (null != rbPanel)
                {
                    ribbonItem = FindRibbonControl(rbPanel, itemID);
                }
            }
            // Falls back to a ribbon-wide item search when the panel is missing or does not
            // contain the item.
            if (null == ribbonItem)
            {
                ribbonItem = ActiveRibbon.FindItem(itemID, false);
            }
            return ribbonItem;
        }

        /// <summary>
        /// Gives a found item a new command ID and rebuilds its look from that ID. strTooltip is
        /// used only when initialization supplies no tooltip.
        /// </summary>
        public bool SetRibbonItemInternalCommandId(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strItemId, string strNewItemId, string strTooltip)
        {
            RibbonItem ribbonItem = this._FindRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strItemId);
            if (null != ribbonItem)
            {
                ribbonItem.Id = strNewItemId;
                // Images and tooltip are cleared before InitializeButton so it reloads them for
                // the new ID; clearing the tooltip first also lets the null check below tell
                // whether initialization provided one.
                ribbonItem.Image = null;
                ribbonItem.LargeImage = null;
                ribbonItem.ToolTip = null;
                InvFlowRibbonUtil.InitializeButton(ribbonItem, true);
                if (null == ribbonItem.ToolTip)
                {
                    ribbonItem.ToolTip = strTooltip;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does the same rebuild as SetRibbonItemInternalCommandId, then also sets the display text
        /// and key tip. The key tip is stored as given, without the trimming, length check and
        /// clash check that SetRibbonItemKeyTip applies.
        /// </summary>
        public bool UpdateRibbonItem(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strItemId, string strNewItemId, string strTooltip, string strNewDisplayText, string strKeyTip)
        {
            RibbonItem ribbonItem = this._FindRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strItemId);
            if (null != ribbonItem)
            {
                ribbonItem.Id = strNewItemId;
                ribbonItem.Image = null;
                ribbonItem.LargeImage = null;
                ribbonItem.ToolTip = null;
                InvFlowRibbonUtil.InitializeButton(ribbonItem, true);
                if (null == ribbonItem.ToolTip)
                {
                    ribbonItem.ToolTip = strTooltip;
                }
                ribbonItem.Text = strNewDisplayText;
                ribbonItem.KeyTip = strKeyTip;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes only the display text of the item found by _FindRibbonItem; returns false when
        /// no item is found.
        /// </summary>
        public bool SetRibbonCommandDisplayText(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strItemId, string strNewDisplayText)
        {
            RibbonItem ribbonItem = this._FindRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strItemId);
            if (null != ribbonItem)
            {
                ribbonItem.Text = strNewDisplayText;
                return true;
            }
            return false;
        }
        #region progressive tool tip

        /// <summary>
        /// Searches every flow ribbon, tab and panel for an item whose ID matches the internal
        /// name, case-insensitively under the current culture, and returns the first hit or null.
        /// </summary>
        private RibbonItem GetRibbonItemByInternalName(string strInternalCmdName)
        {
            var ribbons = Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.Ribbons();
            foreach (var item in ribbons)
            {
                var ribbonControl = item as RibbonControl;
                if (null == ribbonControl)
                    continue;

                var tabs = ribbonControl.Tabs;

                foreach (var tab in tabs)
                {
                    if (null == tab)
                        continue;

                    var panels = tab.Panels;

                    foreach (var panel in panels)
                    {
                        if (null == panel)
                            continue;

                        // Panels without a flow panel source are skipped; OriginalItems on the
                        // source is the item list searched.
                        var flowRibbonPanelSource = panel.Source as Autodesk.Ribbon.FlowRibbon.FlowRibbonPanelSource;
                        if (null == flowRibbonPanelSource)
                            continue;

                        foreach (var originalItem in flowRibbonPanelSource.OriginalItems)
                        {
                            if (string.Equals(originalItem.Id, strInternalCmdName, System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                return originalItem;
                            }
                            else if (originalItem is RibbonListButton)
                            {
                                var originalListButton = (RibbonListButton)(originalItem);

                                foreach (var originalChildItem in originalListButton.Items)
                                {
                                    if (string.Equals(originalChildItem.Id, strInternalCmdName, System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        return originalChildItem;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Query for Progressive tooltip's data.
        /// </summary>
        public bool GetRibbonItemProgressiveTooltip(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strItemId,
            ref string strTitle, ref string strContent, ref string strShortcut, ref string strExpandedContent, ref bool IsProgressive,
            ref IntPtr hExpandedImage, ref string strVideoUri)
        {
            // Progressive tooltip fields are copied into the ref parameters; a ref value that no
            // source supplies keeps the value the caller passed in.
            RibbonToolTip retTip = null;

            // Try to query the cached value just set by API client before anything else.
            if (s_CmdToRibbonToolTips.ContainsKey(strInternalCmdName))
            {
                // A cached entry takes priority over the live ribbon, so values set through the
                // API are returned as they were stored.
                ProgressiveTooltipData data = s_CmdToRibbonToolTips[strInternalCmdName];

                strTitle = data.Title;
                strContent = data.Content;
                strShortcut = data.Shortcut;
                strExpandedContent = data.ExpandedContent;
                IsProgressive = data.IsProgressive;
                hExpandedImage = data.ExpandedImageHandler;
                strVideoUri = data.VideoUri;
                return true;
            }
            else
            {
                //
                // Otherwise, search the ribbon for it.
                //

                RibbonItem ribbonItem = null;

                //Quickaccess bar with ribbon null
                if (string.IsNullOrEmpty(strRibbonId))
                {
                    ribbonItem = GetRibbonItemByInternalName(strInternalCmdName);
                    if (null == ribbonItem)
                    {
                        foreach (string strRibbId in this.Ribbons.Keys)
                        {
                            var qatsource = QATUtil.GetQatSource(strRibbId);

                            RibbonItemCollection qatItems = qatsource.Items;

                            foreach (RibbonItem item in qatItems)
                            {
                                var refItem = this.GetReferencedControl(item, strInternalCmdName);
                                if (null != refItem)
                                {
                                    ribbonItem = refItem;
                                    break;
                                }
                            }
                            if (null != ribbonItem)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With a ribbon ID, GetRibbonItem resolves the target; a tab or panel result
                    // fails the RibbonItem cast and leaves ribbonItem null.
                    ribbonItem = this.GetRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strItemId) as RibbonItem;
                }

                if (null != ribbonItem)
                {
                    retTip = ribbonItem.ToolTip as RibbonToolTip;
                    // An item without a RibbonToolTip gets its built-in tooltip built on demand
                    // before the read is retried.
                    if (null == retTip)
                    {
                        CommonPage.GetToolTipHelpHandler().UpdateBuiltInTooltip(ribbonItem, true);
                        retTip = ribbonItem.ToolTip as RibbonToolTip;
                    }
                }

                if (null != retTip)
                {
                    strTitle = retTip.Title;

                    StackPanel stackPanel = retTip.Content as StackPanel;
                    TextBlock textBlock = retTip.Content as System.Windows.Controls.TextBlock;
                    // TextBlock content is read directly; StackPanel content is the concatenation
                    // of its TextBlock children's text with no separator, so "Draw" and "Lines"
                    // give "DrawLines", and other children are skipped.
                    if (textBlock != null)
                    {
                        strContent = textBlock.Text;
                    }                    
                    else if (stackPanel != null)
                    {
                        strContent = "";
                        System.Windows.Controls.UIElementCollection childrens = stackPanel.Children;
                        foreach (var item in childrens)
                        {
                            textBlock = item as TextBlock;
                            if (null != textBlock)
                            {
                                strContent += textBlock.Text;
                            }
                        }
                    }
                    
                    // Expanded content is flattened by the same TextBlock and StackPanel rules as
                    // the main content.
                    strShortcut = retTip.Shortcut;

                    stackPanel = retTip.ExpandedContent as StackPanel;
                    textBlock = retTip.ExpandedContent as System.Windows.Controls.TextBlock;
                    if (textBlock != null)
                    {
                        strExpandedContent = textBlock.Text;
                    }
                    else if (stackPanel != null)
                    {
                        strExpandedContent = "";
                        System.Windows.Controls.UIElementCollection childrens = stackPanel.Children;
                        foreach (var item in childrens)
                        {
                            textBlock = item as TextBlock;
                            if (null != textBlock)
                            {
                                strExpandedContent += textBlock.Text;
                            }
                        }
                    }
                    
                    IsProgressive = retTip.IsProgressive;
                    // The video URI is written only when the tooltip has a video, as the URI's
                    // original string.
                    if (retTip.ExpandedVideo != null)
                        strVideoUri = retTip.ExpandedVideo.OriginalString;

                    // The expanded image is returned as an icon handle made from the tooltip's
                    // bitmap.
                    hExpandedImage = InvUtil.GetHIconFromBitmapSource(retTip.ExpandedImage as BitmapSource);
                    return true;
                }
                else
                {
                    // Returns true even when no item or tooltip was found, leaving the ref outputs
                    // unchanged.
                    return true;
                }
            }
        }

        /// <summary>
        /// Set new Progressive tooltip data, and add to dictionary, for later query by API.
        /// </summary>
        public bool SetRibbonItemProgressiveTooltipByInternalName(string strInternalCmdName, string strTitle, string strContent,
            string strShortcut, string strExpandedContent, bool IsProgressive, IntPtr hExpandedImage, string strVideoUri)
        {
            // The handle is test-converted to a bitmap before caching; the bitmap is discarded,
            // and if conversion throws the method returns false without storing anything.
            if (hExpandedImage != IntPtr.Zero)
            {
                try
                {
                    var bitmap = JalbeMex.InvAIRLookResources.Util.InvUtil.GetBitmapSourceFromHIcon(hExpandedImage);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            ProgressiveTooltipData data = new ProgressiveTooltipData();
            data.Title = strTitle;
            data.Content = strContent;
            data.Shortcut = strShortcut;
            data.ExpandedContent = strExpandedContent;
            data.IsProgressive = IsProgressive;
            data.ExpandedImageHandler = hExpandedImage;
            data.VideoUri = strVideoUri;
            // The indexer overwrites any earlier entry for the same command name, so the latest
            // call wins.
            s_CmdToRibbonToolTips[strInternalCmdName] = data;
            return true;
        }

        /// <summary>
        /// Set new Progressive tooltip data, and add to dictionary, for later query by API.
        /// </summary>
        public bool SetRibbonItemProgressiveTooltipUriByInternalName(string strInternalCmdName, string strTitle, string strContent,
            string strShortcut, string strExpandedContent, bool IsProgressive, string strExpandedImageUri, string strVideoUri)
        {
            // The URI is test-loaded as a BitmapImage; if the URI or load throws, the call returns
            // false and the cache is not changed.
            if (!string.IsNullOrEmpty(strExpandedImageUri))
            {
                try
                {
                    var uriSource = new Uri(strExpandedImageUri, UriKind.RelativeOrAbsolute);
                    System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage(uriSource);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            ProgressiveTooltipData data = new ProgressiveTooltipData();
            data.Title = strTitle;
            data.Content = strContent;
            data.Shortcut = strShortcut;
            data.ExpandedContent = strExpandedContent;
            data.IsProgressive = IsProgressive;
            data.ExpandedImageUri = strExpandedImageUri;
            data.VideoUri = strVideoUri;
            // Stores the image as a URI rather than a handle; an existing entry for this command
            // name is replaced.
            s_CmdToRibbonToolTips[strInternalCmdName] = data;
            return true;
        }

        /// <summary>
        /// Called whenever the customize tab is activated.
        /// Will update those items in the Customize tab with their correct tooltip.
        /// </summary>
        public bool UpdateRibbonToolTipForCustomizeItem(RibbonItem item)
        {
            // Items without an ID cannot be matched against the cache and are left unchanged.
            if (string.IsNullOrEmpty(item.Id))
                return false;

            if (s_CmdToRibbonToolTips.ContainsKey(item.Id))
            {
                // Builds a tooltip from the cached entry with GetRibbonToolTip and replaces the
                // item's current tooltip.
                item.ToolTip = s_CmdToRibbonToolTips[item.Id].GetRibbonToolTip();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Query whether this command has set tooltip to cache or not.
        /// </summary>
        public bool IsRibbonToolTipForCustomizeItemCached(string cmdInternalName)
        {
            if (string.IsNullOrEmpty(cmdInternalName))
                return false;

            return s_CmdToRibbonToolTips.ContainsKey(cmdInternalName);
        }

        #endregion //progressive tooltip

        #region Key Tip

        /// <summary>
        /// Returns the first item in items whose control ID matches. With a parent name given, it
        /// matches the parent and returns GetReferencedControl for the internal name; otherwise it
        /// returns the matched item itself.
        /// </summary>
        public RibbonItem FindRibbonItem(RibbonItemCollection items, string strParentCmdName, string strInternalCmdName)
        {
            if (null == items)
                return null;

            string cmdName = string.IsNullOrEmpty(strParentCmdName) ? strInternalCmdName : strParentCmdName;

            foreach (RibbonItem item in items)
            {
                // The first ID match ends the search even if the referenced control lookup returns
                // null.
                if (0 == string.Compare(GetControlId(item), cmdName))
                {
                    if (string.IsNullOrEmpty(strParentCmdName))
                    {
                        return item;
                    }
                    else
                    {
                        return this.GetReferencedControl(item, strInternalCmdName);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Returns a RibbonItem, RibbonTab or RibbonPanel, depending on which IDs are given, or
        /// null when any level is missing. No ribbon ID selects the application menu. A ribbon with
        /// no panel gives the quick access toolbar item when no tab is named, or else the tab
        /// itself. Otherwise the tab and panel are resolved first.
        /// </summary>
        public object GetRibbonItem(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdName)
        {
            RibbonItem ribbonItem = null;

            if (string.IsNullOrEmpty(strInternalCmdName))
                return null;

            if (string.IsNullOrEmpty(strRibbonId))
            {
                return FindRibbonItem(ComponentManager.ApplicationMenu.MenuContent.Items, strParentCmdName, strInternalCmdName);
            }
            else
            {
                if (string.IsNullOrEmpty(strPanelId))
                {
                    InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                    if (null == ribbon)
                    {
                        return null;
                    }

                    if (string.IsNullOrEmpty(strTabId))
                    {
                        Autodesk.Windows.ToolBars.QuickAccessToolBarSource qatsource = QATUtil.GetQatSource(strRibbonId);

                        return FindRibbonItem(qatsource.Items, strParentCmdName, strInternalCmdName);
                    }
                    else
                    {
                        // With a tab but no panel, the tab itself is the target, which lets key
                        // tips be read and set on tabs.
                        return ribbon.FindTab(strTabId);
                    }
                }
                else
                {
                    InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                    if (null == ribbon)
                    {
                        return null;
                    }

                    RibbonTab rbTab = ribbon.FindTab(strTabId);
                    if (null == rbTab)
                    {
                        return null;
                    }

                    RibbonPanel rbPanel = rbTab.FindPanel(strPanelId);
                    if (null == rbPanel)
                    {
                        return null;
                    }

                    // A command name equal to the panel ID makes the panel itself the target.
                    if (strInternalCmdName == strPanelId)
                    {
                        return rbPanel;
                    }

                    bool bFindReferenced = !string.IsNullOrEmpty(strParentCmdName);

                    // With a parent name, the parent is found in the panel and the referenced
                    // control is taken from it; otherwise the command is matched directly.
                    ribbonItem = FindRibbonControl(rbPanel, (bFindReferenced) ? strParentCmdName : strInternalCmdName);

                    if (bFindReferenced)
                    {
                        ribbonItem = GetReferencedControl(ribbonItem, strInternalCmdName);
                    }

                    return ribbonItem;
                }
            }
        }

        public bool GetRibbonItemKeyTip(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdName, ref string strKeyTip)
        {
            // GetRibbonItem's result type decides where the key tip is read: the item, the tab, or
            // the panel's source.
            object RetObj = GetRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strParentCmdName);
            if (null == RetObj)
            {
                return false;
            }

            var item = RetObj as RibbonItem;

            var tab = RetObj as RibbonTab;

            var panel = RetObj as RibbonPanel;

            if (null != item)
            {
                strKeyTip = item.KeyTip;
            }
            else if (null != tab)
            {
                strKeyTip = tab.KeyTip;
            }
            else if (null != panel)
            {
                strKeyTip = panel.Source.KeyTip;
            }
            else
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the first item whose key tip matches exactly, case-sensitively, or null for an
        /// empty key tip or no match.
        /// </summary>
        public RibbonItem IsKeyTipExisted(RibbonItemCollection items, string strKeyTip)
        {
            if (string.IsNullOrEmpty(strKeyTip))
                return null;

            foreach (RibbonItem item in items)
            {
                if (0 == string.Compare(item.KeyTip, strKeyTip))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The tab form of the clash check returns the first tab whose key tip matches exactly.
        /// </summary>
        public RibbonTab IsKeyTipExisted(RibbonTabCollection tabs, string strKeyTip)
        {
            if (string.IsNullOrEmpty(strKeyTip))
                return null;

            foreach (RibbonTab tab in tabs)
            {
                if (0 == string.Compare(tab.KeyTip, strKeyTip))
                {
                    return tab;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks panels in order; for each panel its own key tip is tested before its items, and
        /// the first hit is returned.
        /// </summary>
        public object IsKeyTipExisted(RibbonTab tab, string strKeyTip)
        {
            if (string.IsNullOrEmpty(strKeyTip))
                return null;

            foreach (RibbonPanel panel in tab.Panels)
            {
                if (0 == string.Compare(panel.Source.KeyTip, strKeyTip))
                {
                    return panel;
                }

                object Ret = IsKeyTipExisted(Ribbon.FlowRibbon.FlowRibbonPanel.PanelItems(panel), strKeyTip);
                if (null != Ret)
                {
                    return Ret;
                }
            }

            return null;
        }

        public bool SetRibbonItemKeyTip(string strRibbonId, string strInternalCmdName, string strTabId, string strPanelId, string strParentCmdName, string strKeyTip)
        {
            // Example: " ab " trims to "ab", passes the length and whitespace checks, is
            // upper-cased to "AB" and is then checked for clashes.
            strKeyTip = strKeyTip.Trim();

            // Key tips longer than three characters after trimming are rejected.
            if (strKeyTip.Length > 3)
            {
                return false;
            }
            #region check wether has space or other not allowed letters
            if ( strKeyTip.Contains(" ") )
            {
                return false;
            }
            if ( strKeyTip.Contains("\t") )
            {
                return false;
            }
            if ( strKeyTip.Contains("\n") )
            {
                return false;
            }
            #endregion
            // The target is resolved before upper-casing; the clash checks below then compare the
            // upper-cased key tip.
            object RetObj = GetRibbonItem(strRibbonId, strInternalCmdName, strTabId, strPanelId, strParentCmdName);
            if (null == RetObj)
            {
                return false;
            }

            // Existing key tips are compared case-sensitively against this upper-cased value.
            strKeyTip = strKeyTip.ToUpper();

            var item = RetObj as RibbonItem;

            var tab = RetObj as RibbonTab;

            var panel = RetObj as RibbonPanel;

            // A clash is reported only when the key tip belongs to a different object, so giving a
            // target the key tip it already has succeeds.
            if (null != item)
            {
                //Check wether this key tip is existed or not.
                //First find from the Application Menu
                if (string.IsNullOrEmpty(strRibbonId))
                {
                    object Ret = IsKeyTipExisted(ComponentManager.ApplicationMenu.MenuContent.Items, strKeyTip);
                    if (null != Ret && Ret != RetObj)
                    {
                        return false;
                    }
                }
                else if (string.IsNullOrEmpty(strTabId))
                {
                    //then search in the quick access bar.
                    var qatsource = QATUtil.GetQatSource(strRibbonId);
                    // The quick access toolbar is checked first; the ribbon's tabs are checked
                    // only when the toolbar has no match.
                    object Ret = IsKeyTipExisted(qatsource.Items, strKeyTip);
                    if (null == Ret)
                    {
                        //finally, search in ribbon
                        InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                        if (null == ribbon)
                        {
                            return false;
                        }
                        // Only tab key tips are checked on this path, not panel or item key tips
                        // inside the tabs.
                        Ret = IsKeyTipExisted(ribbon.Tabs, strKeyTip);
                    }
                    if (null != Ret && Ret != RetObj)
                    {
                        return false;

                    }
                }
                else
                {
                    //finally, search in ribbon
                    InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                    if (null == ribbon)
                    {
                        return false;
                    }

                    RibbonTab tab2 = ribbon.FindTab(strTabId);
                    if (null == tab2)
                    {
                        return false;
                    }
                    // For an item on a tab, clashes are checked against that tab's panels and
                    // their items.
                    object Ret = IsKeyTipExisted(tab2, strKeyTip);
                    if (null != Ret && Ret != RetObj)
                    {
                        return false;
                    }
                }

                item.KeyTip = strKeyTip;
            }
            else if (null != tab)
            {
                //search in the quick access bar.
                var qatsource = QATUtil.GetQatSource(strRibbonId);
                // A tab's key tip is checked against the quick access toolbar and then against the
                // other tabs.
                object Ret = IsKeyTipExisted(qatsource.Items, strKeyTip);
                if (null == Ret)
                {
                    //finally, search in ribbon
                    InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                    if (null == ribbon)
                    {
                        return false;
                    }
                    Ret = IsKeyTipExisted(ribbon.Tabs, strKeyTip);
                }
                if (null != Ret && Ret != RetObj)
                {
                    return false;

                }

                tab.KeyTip = strKeyTip;
            }
            else if (null != panel)
            {
                InvFlowRibbonControl ribbon = this.GetRibbon(strRibbonId);
                if (null == ribbon)
                {
                    return false;
                }

                RibbonTab tab2 = ribbon.FindTab(strTabId);
                if (null == tab2)
                {
                    return false;
                }
                // A panel's key tip is checked against the other panels and items on its own tab.
                object Ret = IsKeyTipExisted(tab2, strKeyTip);
                if (null != Ret && Ret != RetObj)
                {
                    return false;
                }

                // Panel key tips are stored on the panel's source, which is also where
                // GetRibbonItemKeyTip reads them.
                panel.Source.KeyTip = strKeyTip;
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion //Key Tip
    }
}
