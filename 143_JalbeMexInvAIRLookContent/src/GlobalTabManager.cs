/*
 * Keeps a process-wide registry of global ribbon tabs keyed by tab id and shared through static
 * methods. Registering an id keeps the first entry, and later calls with that id are ignored.
 * Looking up an unknown id gives null or false rather than throwing, so visibility changes for
 * unregistered ids are dropped.
 */
namespace JalbeMex.InvAIRLookContent
{
    using System.Collections.Generic;
    using System.Windows;
    using JalbeMex.InvAIRLookResources;
    using Autodesk.Windows;

    internal class GlobalTabManager
    {
        static Dictionary<string, GlobalTabItem> sTabs = new Dictionary<string, GlobalTabItem>();
        public const string TAB_InvDebug = "id_InventorDebugTab";

        public static void AddTab(string tabId, bool blockAPI, bool toActive, bool canCustomize)
        {
            if (sTabs.ContainsKey(tabId))
            {
                return;
            }
            sTabs.Add(tabId, new GlobalTabItem(tabId, blockAPI, toActive, canCustomize));
        }

        public static bool IsGlobalTab(string tabId)
        {
            return sTabs.ContainsKey(tabId);
        }

        public static GlobalTabItem FindTab(string tabId)
        {
            GlobalTabItem item = null;
            // A null id makes TryGetValue throw; the exception is caught and null is returned.
            try
            {
                sTabs.TryGetValue(tabId, out item);
            }
            catch { }// for legency
            return item;
        }

        public static bool IsTabVisible(string tabId)
        {
            GlobalTabItem item = FindTab(tabId);
            return item != null && item.IsVisible;
        }

        public static void SetTabVisible(string tabId, bool bVisible)
        {
            GlobalTabItem item = FindTab(tabId);
            if (item != null)
            {
                // The item's setter pushes the change to the matching tab in every ribbon.
                item.IsVisible = bVisible;
            }
        }
    }
}
