/*
 * Records which expandable items had their flyouts expanded, grouped by tab, and expands them
 * again on the ribbon. Cache builds a TabExpandedFlyoutItems dictionary in the inherited mCache on
 * first use and appends to it after that. CacheBase's public ApplyChanges finds the ribbon and
 * calls the override here, which passes each tab's entries to ExpandPanel.
 */
using System.Collections.Generic;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources.PersistCache
{
    public class ExpandedFlyoutsCache : CacheBase
    {
        #region helper classes

        /// <summary>
        /// Cookie identifies the item within its panel, and PanelId names the panel within the tab.
        /// </summary>
        private class ExpandedFlyoutItem
        {
            public string Cookie;
            public string PanelId;
            public ExpandedFlyoutItem(string cookie, string panelId)
            {
                this.Cookie = cookie;
                this.PanelId = panelId;
            }
        }

        /// <summary>
        /// Maps a tab id to its entries in recorded order. Add creates the list on first use and
        /// replaces a null list.
        /// </summary>
        private class TabExpandedFlyoutItems : Dictionary<string, List<ExpandedFlyoutItem>>
        {
            public TabExpandedFlyoutItems()
            {
            }

            public TabExpandedFlyoutItems(string tabid, string cookie, string panelId)
            {
                var items = new List<ExpandedFlyoutItem>();
                items.Add(new ExpandedFlyoutItem(cookie, panelId));
                this[tabid] = items;
            }

            public void Add(string tabId, string cookie, string panelId)
            {
                List<ExpandedFlyoutItem> items = null;
                if (TryGetValue(tabId, out items) && items != null)
                {
                    items.Add(new ExpandedFlyoutItem(cookie, panelId));
                    return;
                }
                items = new List<ExpandedFlyoutItem>();
                items.Add(new ExpandedFlyoutItem(cookie, panelId));
                this[tabId] = items;
            }
        }

        #endregion

        public ExpandedFlyoutsCache(string ribbonId) : base(ribbonId)
        {
        }

        /// <summary>
        /// Entries are only appended and never removed. Recording the same cookie twice just
        /// expands that item twice when applied.
        /// </summary>
        public void Cache(string ribbonId, string tabId, string cookie, string panelid)
        {
            if (this.mCache == null)
            {
                var expanded_flyouts = new TabExpandedFlyoutItems(tabId, cookie, panelid);
                this.mCache = expanded_flyouts;
            }
            else
            {
                var expanded_flyouts = this.mCache as TabExpandedFlyoutItems;
                if (null != expanded_flyouts)
                    expanded_flyouts.Add(tabId, cookie, panelid);
            }
        }

        /// <summary>
        /// ExpandPanel always returns true, so false here means only that the content is not a
        /// TabExpandedFlyoutItems, for example when nothing was cached.
        /// </summary>
        protected override bool ApplyChanges(InvFlowRibbonControl ribbonControl, object content)
        {
            var tfi_list = content as TabExpandedFlyoutItems;
            if (tfi_list == null)
                return false;

            foreach (var t in tfi_list)
            {
                if (false == this.ExpandPanel(ribbonControl, t.Key, t.Value))
                    return false;
            }
            return true;
        }

        private bool ExpandPanel(InvFlowRibbonControl ribbonControl, string tabid,
            List<ExpandedFlyoutItem> items)
        {
            // Panels not found, sources that are not flow panel sources, and cookies that do not
            // resolve to an expandable item are skipped without error. The panel is marked for
            // reflow only when an item was expanded.
            foreach (var eInfo in items)
            {
                var panel = ribbonControl.GetRibbonPanelById(tabid, eInfo.PanelId);
                if (panel != null)
                {
                    var fr_panel_source = panel.Source as FlowRibbonPanelSource;
                    if (fr_panel_source != null)
                    {
                        var expandable_item = fr_panel_source.FindItemByCookie(eInfo.Cookie) as IFlowRibbonExpandableParent;
                        if (null != expandable_item)
                        {
                            expandable_item.FlyoutIsExpaned = true;
                            fr_panel_source.NeedsReflow = true;
                        }
                    }
                }
            }
            return true;
        }
    }
}
