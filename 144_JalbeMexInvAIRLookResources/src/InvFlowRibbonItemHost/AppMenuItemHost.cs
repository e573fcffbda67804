using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost
{
    /// <summary>
    /// A command of the application menu, at its top level or one submenu down.
    /// </summary>
    public class AppMenuItemHost : InvFlowRibbonItemHostBase
    {
        public override InvFlowRibbonItemHostType HostType
        {
            get { return InvFlowRibbonItemHostType.AppMenu; }
        }

        public override RibbonItem FindItem(string id)
        {
            MenuContent content = ComponentManager.ApplicationMenu.MenuContent;
            if (content == null)
                return null;

            foreach (RibbonItem item in content.Items)
            {
                if (item.Id == id)
                    return item;
                RibbonMenuItem menuItem = item as RibbonMenuItem;
                if (menuItem != null)
                {
                    foreach (RibbonItem subItem in menuItem.Items)
                    {
                        if (subItem.Id == id)
                            return subItem;
                    }
                }
            }
            return null;
        }
    }
}
