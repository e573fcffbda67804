// Stand-in for the ribbon library: the content of a toolbar; its state is its items' cookies as XML.
using System.Xml.Linq;

namespace Autodesk.Windows.ToolBars
{
    public class ToolBarSource
    {
        readonly RibbonItemCollection m_items = new RibbonItemCollection();

        public RibbonItemCollection Items { get { return m_items; } }

        /// <summary>
        /// Turns items into cookies and back; without one, items are named by their own cookies and
        /// only separators can be loaded.
        /// </summary>
        public IPersistentObjectSource PersistenceOverride { get; set; }

        /// <summary>
        /// The state is a fragment: Content/Items with one element per item, in toolbar order, each
        /// carrying the item's cookie.
        /// </summary>
        public string SaveState()
        {
            XElement items = new XElement("Items");
            foreach (RibbonItem item in m_items)
            {
                string cookie = PersistenceOverride != null ? PersistenceOverride.GetCookieForObject(item) : item.Cookie;
                XElement element = new XElement(item is RibbonSeparator ? "Separator" : "Item");
                if (cookie != null)
                    element.SetAttributeValue("Cookie", cookie);
                items.Add(element);
            }
            return new XElement("Content", items).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Replaces the items with those the cookies name; an unknown cookie is skipped, and a
        /// separator the persistence source doesn't know is made anew.
        /// </summary>
        public void LoadState(string state)
        {
            XElement items = XElement.Parse("<Root>" + state + "</Root>").Element("Content").Element("Items");
            m_items.Clear();
            foreach (XElement element in items.Elements())
            {
                XAttribute cookie = element.Attribute("Cookie");
                RibbonItem item = cookie != null && PersistenceOverride != null ? PersistenceOverride.GetObjectFromCookie(cookie.Value) as RibbonItem : null;
                if (item == null && element.Name == "Separator")
                    item = new RibbonSeparator();
                if (item != null)
                    m_items.Add(item);
            }
        }
    }
}
