using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// The items a ribbon item holds: those of a list button, a row or a menu entry with a submenu.
    /// </summary>
    public static class InvChildItems
    {
        /// <summary>
        /// Null for an item that holds none; a combo's entries are its data, not child items.
        /// </summary>
        public static RibbonItemCollection GetChildItems(RibbonItem item)
        {
            if (item is RibbonListButton)
                return ((RibbonListButton)item).Items;
            if (item is RibbonRowPanel)
                return ((RibbonRowPanel)item).Items;
            RibbonMenuItem menuItem = item as RibbonMenuItem;
            if (menuItem != null && menuItem.HasItems)
                return menuItem.Items;
            return null;
        }
    }
}
