/*
 * Keeps, per ribbon tab, an ordered list of commands and separators for a user-customized panel,
 * and rebuilds that panel from the list. CustomPanelCache stores a private CustomPanel dictionary
 * in the inherited mCache and creates it on the first Cache, CacheSeparator or CreateEmptyCache
 * call. Later calls add to the list for their tab in call order. ApplyCustomPanel rebuilds one tab
 * at once and keeps the commands that were in the slideout. CacheBase's public ApplyChanges
 * rebuilds every cached tab without keeping slideouts. After each rebuild, listeners are told
 * through InvRibbonPersistMgr.Fire_CustomPanelLoaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost;

using Autodesk.Windows;
using Autodesk.Ribbon;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources.PersistCache
{
    #region helper classes

    /// <summary>
    /// One entry in a tab's custom panel list: either a command button or a separator.
    /// ShowLargeButton sets the button's size, orientation and large-image fallback, and ShowText
    /// sets whether it shows its label. Host is registered under the button id, and it supplies the
    /// label when it is a NoneItemHost.
    /// </summary>
    public class CustomPanelItem
    {
        /// <summary>
        /// Marks a separator entry. IsSeparator compares Id with this string, so any entry whose Id
        /// equals it is drawn as a separator and never as a button.
        /// </summary>
        public const string s_separatorId = "=separator=";

        public string Id;
        public bool ShowLargeButton;
        public bool ShowText;
        public InvFlowRibbonItemHostBase Host;

        /// <summary>
        /// Leaves Id and Host null and both flags false; CreateSeparator builds on this and sets
        /// only the Id.
        /// </summary>
        public CustomPanelItem()
        {
        }

        /// <summary>
        /// Both display flags stay false, so when applied the entry becomes a standard-size,
        /// horizontal button with its text hidden.
        /// </summary>
        public CustomPanelItem(string id, InvFlowRibbonItemHostBase host)
        {
            this.Id = id;
            this.Host = host;
        }

        public CustomPanelItem(string id, bool bLargeButton, bool bText, InvFlowRibbonItemHostBase host)
        {
            this.Id = id;
            this.Host = host;
            this.ShowLargeButton = bLargeButton;
            this.ShowText = bText;
        }

        public static CustomPanelItem CreateSeparator()
        {
            var separator = new CustomPanelItem();
            separator.Id = CustomPanelItem.s_separatorId;

            return separator;
        }

        public bool IsSeparator
        {
            get { return this.Id == CustomPanelItem.s_separatorId; }
        }
    }

    #endregion

    /// <summary>
    /// Caches custom panel contents for the ribbon whose id is passed to the base class, keyed by
    /// tab id.
    /// </summary>
    public class CustomPanelCache : CacheBase
    {
        public CustomPanelCache(string ribbonId) : base(ribbonId)
        {
        }

        /// <summary>
        /// Registers the tab with an empty list. When applied, an empty list hides and removes the
        /// tab's existing customized panel. AddEmpty leaves an existing list alone, so entries
        /// already cached for the tab are kept.
        /// </summary>
        public void CreateEmptyCache(string tabId)
        {
            if (this.mCache == null)
            {
                var custom_panel = new CustomPanel(tabId);
                this.mCache = custom_panel;
            }
            else
            {
                var custom_panel = this.mCache as CustomPanel;
                custom_panel.AddEmpty(tabId);
            }
        }

        /// <summary>
        /// Appends a separator to the tab's list, so separators and commands appear in the order of
        /// the calls.
        /// </summary>
        public void CacheSeparator(string tabId)
        {
            if (this.mCache == null)
            {
                var custom_panel = new CustomPanel(tabId);
                custom_panel.AddSeparator(tabId);
                this.mCache = custom_panel;
            }
            else
            {
                var custom_panel = this.mCache as CustomPanel;
                if (null != custom_panel)
                {
                    custom_panel.AddSeparator(tabId);
                }
            }
        }

        /// <summary>
        /// Appends a command entry; ids are not checked for duplicates, so caching the same cmdId
        /// twice produces two buttons.
        /// </summary>
        public void Cache(string tabId, string cmdId, bool bLargeButton, bool bText,
            InvFlowRibbonItemHostBase host)
        {
            if (this.mCache == null)
            {
                var custom_panel = new CustomPanel(tabId, cmdId, bLargeButton, bText, host);
                this.mCache = custom_panel;
            }
            else
            {
                var custom_panel = this.mCache as CustomPanel;
                if (null != custom_panel)
                    custom_panel.Add(tabId, cmdId, bLargeButton, bText, host);
            }
        }

        /// <summary>
        /// Returns the list object held in the cache, not a copy, or null when nothing is cached or
        /// the tab is unknown.
        /// </summary>
        public List<CustomPanelItem> GetCustomPanelItems(string tabId)
        {
            var custom_panel = this.mCache as CustomPanel;
            if (null == custom_panel)
                return null;

            List<CustomPanelItem> items = null;
            if (custom_panel.TryGetValue(tabId, out items))
                return items;
            return null;
        }

        /// <summary>
        /// After removal, applying the cache no longer touches this tab's panel, because only
        /// cached tabs are visited.
        /// </summary>
        public void RemoveCustomPanel(string tabId)
        {
            var custom_panel = this.mCache as CustomPanel;
            if (null != custom_panel)
            {
                custom_panel.Remove(tabId);
            }
        }

        /// <summary>
        /// Rebuilds one tab immediately and keeps slideout items. It returns false only when the
        /// tab has no cached list or the ribbon is not found as an InvFlowRibbonControl. The
        /// private overload returns true in every case.
        /// </summary>
        public bool ApplyCustomPanel(string tabId)
        {
            List<CustomPanelItem> items = this.GetCustomPanelItems(tabId);
            if (null == items)
                return false;

            var fr_ribbon =
                Autodesk.Ribbon.FlowRibbon.FlowRibbonControl.GetRibbonById(this.mRibbonId);
            if (null == fr_ribbon)
                return false;

            var ribbon_control = fr_ribbon as InvFlowRibbonControl;
            if (null == ribbon_control)
                return false;

            return this.ApplyCustomPanel(ribbon_control, tabId, items, true);
        }

        /// <summary>
        /// Rebuilds every cached tab and drops slideout placement. The private overload always
        /// returns true, so false here means only that the content is not a CustomPanel, for
        /// example when nothing was cached.
        /// </summary>
        protected override bool ApplyChanges(InvFlowRibbonControl ribbonControl, object content)
        {
            var custom_panel = content as CustomPanel;
            if (custom_panel == null)
                return false;

            foreach (var t in custom_panel)
            {
                if (false == this.ApplyCustomPanel(ribbonControl, t.Key, t.Value, false))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a tab id to that tab's ordered entries. The add methods create a list on first use
        /// and also replace a null list.
        /// </summary>
        private class CustomPanel : Dictionary<string, List<CustomPanelItem>>
        {
            public CustomPanel()
            {
            }

            public CustomPanel(string tabid)
            {
                var items = new List<CustomPanelItem>();
                this[tabid] = items;
            }

            public CustomPanel(string tabid, string cmdId, bool bLargeButton, bool bText,
                InvFlowRibbonItemHostBase host)
            {
                var items = new List<CustomPanelItem>();
                items.Add(new CustomPanelItem(cmdId, bLargeButton, bText, host));
                this[tabid] = items;
            }

            public void AddSeparator(string tabId)
            {
                List<CustomPanelItem> items = null;
                if (TryGetValue(tabId, out items) && items != null)
                {
                    items.Add(CustomPanelItem.CreateSeparator());
                    return;
                }
                items = new List<CustomPanelItem>();
                items.Add(CustomPanelItem.CreateSeparator());
                this[tabId] = items;
            }

            public void Add(string tabId, string cmdId, bool bLargeButton, bool bText,
                InvFlowRibbonItemHostBase host)
            {
                List<CustomPanelItem> items = null;
                if (TryGetValue(tabId, out items) && items != null)
                {
                    items.Add(new CustomPanelItem(cmdId, bLargeButton, bText, host));
                    return;
                }
                items = new List<CustomPanelItem>();
                items.Add(new CustomPanelItem(cmdId, bLargeButton, bText, host));
                this[tabId] = items;
            }

            public void AddEmpty(string tabId)
            {
                if (!this.ContainsKey(tabId))
                {
                    this[tabId] = new List<CustomPanelItem>();
                }
            }
        }

        /// <summary>
        /// Rebuilds the tab's customized user panel from items. It returns true even when the tab
        /// is missing, so the loop in ApplyChanges goes on to the other tabs.
        /// </summary>
        private bool ApplyCustomPanel(InvFlowRibbonControl ribbonControl, string tabId,
            List<CustomPanelItem> items, bool bMaintainSlideout)
        {
            // Find the tab
            RibbonTab tab = ribbonControl.FindTab(tabId);
            if (tab == null)
                return true;

            InvFlowRibbonTab ifrTab = tab as InvFlowRibbonTab;
            if (ifrTab == null)
                return true;

            string[] slideoutItemIds = null;
            //
            // We either have to create a new custom panel
            // or reset it if there are panels currently customized
            //
            InvFlowRibbonCustomPanel customUserPanel = ifrTab.GetCustomizedUserPanel();
            if (customUserPanel != null)
            {
                // An empty list hides the existing panel, stops it floating and removes it from
                // the tab. It returns before the loaded event is fired.
                if (items.Count == 0)
                {
                    customUserPanel.IsVisible = false;
                    customUserPanel.IsFloating = false;
                    ifrTab.Panels.Remove(customUserPanel);
                    return true;
                }

                // If it's a part of a different ribbon that happens to be created, we may not
                // have a panel
                //
                FlowRibbonPanelSource source = customUserPanel.Source as FlowRibbonPanelSource;
                if (source != null)
                {
                    // Moved command ids must be read before ClearItems, because clearing the
                    // source discards the moved commands together with the items.
                    if (bMaintainSlideout && source.MovedCommands != null)
                    {
                        // maintain all slideout items
                        slideoutItemIds = new string[source.MovedCommands.Count];
                        int k = 0;
                        source.MovedCommands.All(x =>
                        {
                            // Stores the hosted ribbon item id of each moved command. The lambda
                            // always returns true, so All visits every element.
                            slideoutItemIds[k++] = x.ActualFlowItem.HostedRibbonItem.Id;
                            return true;
                        });
                    }
                    // clear up existing ribbon items
                    source.ClearItems();
                }
                customUserPanel.ItemHostCollection.Clear();
            }
            else
            {
                // Create a new panel to store customized user commands
                customUserPanel = ifrTab.CreateCustomizedUserPanel();
            }

            // Counts buttons only; separators do not count toward the limit.
            int iCommands = 0;
            foreach (CustomPanelItem panelItem in items)
            {
                // The limit is checked before each item. For example, with 75 buttons already
                // added, the next entry, even a separator, shows the warning, is not added, and
                // every later entry is dropped.
                if (iCommands == 75)
                {
                    string msg =
                        (string)
                            InvRibbonUIResources.ResourceModules.StringResources["Error_75UserCommands"];
                    string eTitle =
                        (string)
                            InvRibbonUIResources.ResourceModules.StringResources[
                                "Error_CustomizeUserCommands"];
                    System.Windows.MessageBox.Show(msg, eTitle, MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    break;
                }

                if (panelItem.IsSeparator)
                {
                    // separator item
                    ((FlowRibbonPanelSource)customUserPanel.Source).AddItem(new FlowRibbonSeparator());
                }
                else
                {
                    // ribbon button item
                    var pButt = new InvFlowRibbonButton();
                    pButt.Id = panelItem.Id;

                    // The label defaults to empty and is taken from the host only when that host
                    // is a NoneItemHost.
                    pButt.Text = "";
                    var textHost = panelItem.Host as NoneItemHost;
                    if (null != textHost)
                    {
                        pButt.Text = textHost.Text;
                    }

                    pButt.IsVisible = true;
                    pButt.ShowText = panelItem.ShowText;

                    // InitializeButton receives the large-button flag. The image fallback that
                    // follows applies only when a large button still has no large image after that
                    // call.
                    InvFlowRibbonUtil.InitializeButton(pButt, panelItem.ShowLargeButton);

                    // Unable to pick out a large image from a panel customize
                    if (panelItem.ShowLargeButton && pButt.LargeImage == null)
                        pButt.LargeImage = pButt.Image;

                    // A large entry gives a Large, vertical button; any other entry gives a
                    // Standard, horizontal one.
                    pButt.Size = panelItem.ShowLargeButton
                        ? RibbonItemSize.Large
                        : RibbonItemSize.Standard;

                    pButt.Orientation = panelItem.ShowLargeButton
                        ? System.Windows.Controls.Orientation.Vertical
                        : System.Windows.Controls.Orientation.Horizontal;

                    // Add in a default tool tip -- hardcode version only.
                    if (pButt.ToolTip == null)
                        pButt.ToolTip = pButt.Text;

                    ((FlowRibbonPanelSource)customUserPanel.Source).AddItem(pButt);
                    customUserPanel.Source.Items.Add(pButt);

                    // Okay we've added some custom information
                    // This lets us do a lookup for the panel item
                    if (panelItem.Host != null)
                        customUserPanel.ItemHostCollection[pButt.Id] = panelItem.Host;

                    // Count commands acually put in
                    iCommands++;
                }
            }
            // The saved ids are moved back into the slideout only after all buttons exist again,
            // so each id can match a rebuilt button.
            if (null != slideoutItemIds)
            {
                slideoutItemIds.All(x =>
                {
                    ((FlowRibbonPanelSource)customUserPanel.Source).MoveCommand(x);
                    return true;
                });
            }

            // Marks the source so the panel is laid out again with its new items.
            if (customUserPanel.Source is FlowRibbonPanelSource)
            {
                var fr_source = customUserPanel.Source as FlowRibbonPanelSource;
                fr_source.NeedsReflow = true;
            }

            // Tells listeners which ribbon, tab and rebuilt panel were loaded.
            InvRibbonPersistMgr.Fire_CustomPanelLoaded(this, ribbonControl, tab, customUserPanel);

            return true;
        }

    }

}
