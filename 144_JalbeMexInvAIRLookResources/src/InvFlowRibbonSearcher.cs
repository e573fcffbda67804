using System;
using System.Collections.Generic;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// The application menu's search over the commands of the shown ribbon and of the menu itself.
    /// The ribbon hands it its tabs whenever it is shown.
    /// </summary>
    public class InvFlowRibbonSearcher
    {
        private static InvFlowRibbonSearcher sInst = new InvFlowRibbonSearcher();
        private RibbonTabCollection mTabs;

        public static InvFlowRibbonSearcher Inst
        {
            get { return sInst; }
        }

        public MenuContent AppMenuContent { get; set; }

        public void SetCurrentTabs(RibbonTabCollection tabs)
        {
            mTabs = tabs;
        }

        /// <summary>
        /// Commands whose text contains the search text, ignoring case: the ribbon's first, in tab,
        /// panel and item order, then the menu's.
        /// </summary>
        public List<SearchResult> Search(string text)
        {
            List<SearchResult> results = new List<SearchResult>();
            if (string.IsNullOrEmpty(text))
                return results;

            if (mTabs != null)
            {
                foreach (RibbonTab tab in mTabs)
                {
                    foreach (RibbonPanel panel in tab.Panels)
                    {
                        if (panel.Source != null)
                            SearchItems(panel.Source.Items, text, tab, panel, null, results);
                    }
                }
            }

            if (AppMenuContent != null)
                SearchItems(AppMenuContent.Items, text, null, null, null, results);

            return results;
        }

        private void SearchItems(IEnumerable<RibbonItem> items, string text, RibbonTab tab, RibbonPanel panel, RibbonItem parent, List<SearchResult> results)
        {
            foreach (RibbonItem item in items)
            {
                RibbonItemCollection children = InvChildItems.GetChildItems(item);
                if (children != null)
                    SearchItems(children, text, tab, panel, item is RibbonRowPanel ? parent : item, results);

                if (item.Id == null || item.Text == null || item.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) < 0)
                    continue;

                if (tab != null)
                {
                    InvSearchLocationRibbonBar location = new InvSearchLocationRibbonBar();
                    location.RibTab = tab;
                    location.RibPanel = panel;
                    location.ItemParent = parent;
                    location.RibItem = item;
                    results.Add(new InventorSearchResult(item, SearchResultSource.Ribbon, location, parent as InvFlowRibbonSplitButton));
                }
                else
                {
                    results.Add(new InventorSearchResult(item, SearchResultSource.Menu, null, null));
                }
            }
        }
    }
}
