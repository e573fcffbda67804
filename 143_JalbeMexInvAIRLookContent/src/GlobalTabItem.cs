using JalbeMex.InvAIRLookResources;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookContent
{
    // Performance about global tab
    // Given the tab "I" created in Ribbon as the big template for Document specific tab
    // It is better to use the following way
    //   "I" is a global tab, when a global tab is created with tab id, file active state, no close state
    //   "J", file active state, with canClose info
    //   "K", file active state, 
    //   "T", no file active state
    // To be more performance improvement, blocking API tabs are all global ribbon tabs, global tab list in ribbon are pre-registered, hidden it
    //
    // In InitRibbon, adding Document-Tab specific tabs, set Visibility = false.
    //
    internal class GlobalTabItem
    {
        private string mTabId = "";
        private bool mBlockAPI = true;
        private bool mVisible = false;
        private bool mActive = false;
        private bool bCanCustomize = false;

        /// <summary>
        /// Tabs start hidden; toActive only matters when the tab is later shown.
        /// </summary>
        public GlobalTabItem(string tabId, bool blockAPI, bool toActive, bool canCustomize)
        {
            mTabId = tabId;
            mBlockAPI = blockAPI;
            mActive = toActive;
            bCanCustomize = canCustomize;
        }

        public string TabId
        {
            get
            {
                return mTabId;
            }
        }

        public bool BlockAPI
        {
            get
            {
                return mBlockAPI;
            }
        }

        public bool CanCustomize
        {
            get { return bCanCustomize; }
        }

        public bool IsVisible
        {
            get
            {
                return mVisible;
            }
            set
            {
                // Ribbons are touched only when visibility actually changes.
                if (mVisible != value)
                {
                    mVisible = value;
                    // Every ribbon instance gets the same visibility, keeping the shared tab
                    // consistent across ribbons.
                    foreach (var iter in InvFlowRibbonControl.Ribbons())
                    {
                        InvFlowRibbonControl iflr = iter as InvFlowRibbonControl;
                        if (iflr != null)
                        {
                            RibbonTab tab = iflr.FindRibbonTabById(mTabId);
                            if (tab != null)
                            {
                                tab.IsVisible = mVisible;
                                // Only the active ribbon activates the tab, and only when showing
                                // a tab created to be active.
                                if (iflr == CommonPage.Instance.ActiveRibbon && mVisible && mActive)
                                    tab.IsActive = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
