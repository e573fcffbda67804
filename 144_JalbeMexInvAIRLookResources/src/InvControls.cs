using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Attached values the ribbon keeps on its tabs, panels and items: the image id, whether the API
    /// created it, whether it is forced off, whether the host reports it available, the client that
    /// owns it and the debug tools it belongs to. The ribbon resources set them in XAML.
    /// </summary>
    public static class InvControls
    {
        private static ConditionalWeakTable<object, Dictionary<string, object>> sValues = new ConditionalWeakTable<object, Dictionary<string, object>>();

        public static string GetImageId(this object target) { return Get<string>(target, "ImageId", null); }
        public static void SetImageId(this object target, string value) { Set(target, "ImageId", value); }
        public static bool GetIsAPICreated(this object target) { return Get(target, "IsAPICreated", false); }
        public static void SetIsAPICreated(this object target, bool value) { Set(target, "IsAPICreated", value); }
        public static bool GetForcedOff(this object target) { return Get(target, "ForcedOff", false); }
        public static void SetForcedOff(this object target, bool value) { Set(target, "ForcedOff", value); }
        /// <summary>
        /// Items are available until the host says otherwise.
        /// </summary>
        public static bool GetItemAvailable(this object target) { return Get(target, "ItemAvailable", true); }
        public static void SetItemAvailable(this object target, bool value) { Set(target, "ItemAvailable", value); }
        public static string GetClientId(this object target) { return Get<string>(target, "ClientId", null); }
        public static void SetClientId(this object target, string value) { Set(target, "ClientId", value); }
        public static DebugVisibilityType GetDebugVisibility(this object target) { return Get(target, "DebugVisibility", DebugVisibilityType.Normal); }
        public static void SetDebugVisibility(this object target, DebugVisibilityType value) { Set(target, "DebugVisibility", value); }

        private static T Get<T>(object target, string name, T fallback)
        {
            Dictionary<string, object> values;
            object value;
            if (sValues.TryGetValue(target, out values) && values.TryGetValue(name, out value))
                return (T)value;
            return fallback;
        }

        private static void Set(object target, string name, object value)
        {
            sValues.GetOrCreateValue(target)[name] = value;
        }

        /// <summary>
        /// Removes the tabs, panels and items that belong to debug tools the host has not enabled, so
        /// they stay hidden whatever later updates say.
        /// </summary>
        public static void RemoveInconsistentDebugVisibilityItems(InvFlowRibbonControl ribbon)
        {
            foreach (RibbonTab tab in ribbon.Tabs.Where(IsDebugHidden).ToList())
                ribbon.Tabs.Remove(tab);
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                foreach (RibbonPanel panel in tab.Panels.Where(IsDebugHidden).ToList())
                    tab.Panels.Remove(panel);
                foreach (RibbonPanel panel in tab.Panels)
                {
                    if (panel.Source != null)
                    {
                        foreach (RibbonItem item in panel.Source.Items.Where(IsDebugHidden).ToList())
                            panel.Source.Items.Remove(item);
                    }
                }
            }
        }

        private static bool IsDebugHidden(object target)
        {
            DebugVisibilityType type = target.GetDebugVisibility();
            return type != DebugVisibilityType.Normal && !InvFlowRibbonUtil.MessageDispatcher.IsDebugTypeEnabled(type);
        }
    }
}
