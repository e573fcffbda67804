// Stand-in for the framework's overlay controls: builds the marking menus of the menu structure
// configuration, an XML text: <MarkingMenus><MarkingMenu Name=".." Type=".."><MenuItems>
// <MenuItem Name=".." Position=".." Type=".."/>...</MenuItems></MarkingMenu>...</MarkingMenus>.
// The application's builder decides which menu class each menu gets.
using System.Collections.Generic;
using System.Xml;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.MarkingMenu
{
    public class MarkingMenuBuilder
    {
        protected Application mApplication;
        protected string mStructConfig;

        public MarkingMenuBuilder(Application application, string structConfig)
        {
            mApplication = application;
            mStructConfig = structConfig;
        }

        /// <summary>The menus of the configuration: identifier to menu type.</summary>
        public Dictionary<string, string> ReadMenuTypes()
        {
            Dictionary<string, string> types = new Dictionary<string, string>();
            foreach (XmlElement menu in MenuElements())
                types[menu.GetAttribute("Name")] = menu.GetAttribute("Type");
            return types;
        }

        /// <summary>Builds every menu of the configuration, by identifier.</summary>
        public Dictionary<string, CircularMarkingMenu> BuildMenus()
        {
            Dictionary<string, CircularMarkingMenu> menus = new Dictionary<string, CircularMarkingMenu>();
            foreach (XmlElement menu in MenuElements())
            {
                MarkingMenuIterator menuItr = new MarkingMenuIterator(menu);
                string id = menuItr.CurrentName();
                CircularMarkingMenu built = CreateMarkingMenu(mApplication, id, menuItr);
                if (built != null)
                    menus[id] = built;
            }
            return menus;
        }

        private IEnumerable<XmlElement> MenuElements()
        {
            List<XmlElement> menus = new List<XmlElement>();
            if (string.IsNullOrEmpty(mStructConfig))
                return menus;
            XmlDocument document = new XmlDocument();
            document.LoadXml(mStructConfig);
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node is XmlElement && node.Name == "MarkingMenu")
                    menus.Add((XmlElement)node);
            }
            return menus;
        }

        protected virtual CircularMarkingMenu CreateMarkingMenu(Application application, string id, MarkingMenuIterator menuItr)
        {
            return new CircularMarkingMenu(application, id, menuItr);
        }
    }
}
