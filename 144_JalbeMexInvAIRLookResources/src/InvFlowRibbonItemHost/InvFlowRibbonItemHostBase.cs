using System;
using System.Xml;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost
{
    /// <summary>
    /// Where a command of a custom panel comes from, so the panel can show its current text and
    /// images. It is saved as attributes of the command's InvCustomItem element.
    /// </summary>
    public abstract class InvFlowRibbonItemHostBase
    {
        protected const string s_hostTypeAttribute = "HostType";

        public abstract InvFlowRibbonItemHostType HostType { get; }

        /// <summary>
        /// The item with the id where the command comes from, or null.
        /// </summary>
        public abstract RibbonItem FindItem(string id);

        public virtual void SaveToXML(XmlElement element)
        {
            element.SetAttribute(s_hostTypeAttribute, HostType.ToString());
        }

        /// <summary>
        /// Null when the element names no host.
        /// </summary>
        public static InvFlowRibbonItemHostBase LoadFromXML(XmlElement element)
        {
            InvFlowRibbonItemHostType hostType;
            if (!Enum.TryParse(element.GetAttribute(s_hostTypeAttribute), out hostType))
                return null;

            switch (hostType)
            {
                case InvFlowRibbonItemHostType.None:
                    return new NoneItemHost(element.GetAttribute(NoneItemHost.s_textAttribute));
                case InvFlowRibbonItemHostType.Panel:
                    return new PanelItemHost(element.GetAttribute(PanelItemHost.s_panelAttribute));
                case InvFlowRibbonItemHostType.AppMenu:
                    return new AppMenuItemHost();
            }
            return null;
        }
    }
}
