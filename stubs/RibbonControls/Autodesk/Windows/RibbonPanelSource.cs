// Stand-in for the ribbon library: the content of a panel: its id, title and items.
using System.Collections.Generic;

namespace Autodesk.Windows
{
    public class RibbonPanelSource : RibbonObject
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public string Id { get { return Get<string>("Id"); } set { Set("Id", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string KeyTip { get { return Get<string>("KeyTip"); } set { Set("KeyTip", value); } }
        public RibbonItemCollection Items { get { return m_items; } }

        /// <summary>
        /// The first item with the id, looking into row panels too; null when none has it.
        /// </summary>
        public RibbonItem FindItem(string id)
        {
            return FindItem(m_items, id);
        }

        internal static RibbonItem FindItem(IEnumerable<RibbonItem> items, string id)
        {
            foreach (RibbonItem item in items)
            {
                if (item.Id == id)
                    return item;
                RibbonRowPanel row = item as RibbonRowPanel;
                RibbonItem found = row == null ? null : FindItem(row.Items, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
