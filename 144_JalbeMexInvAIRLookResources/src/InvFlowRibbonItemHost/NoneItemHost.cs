using System.Xml;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost
{
    /// <summary>
    /// A command that stands nowhere on the ribbon, such as a macro; only its text is kept.
    /// </summary>
    public class NoneItemHost : InvFlowRibbonItemHostBase
    {
        internal const string s_textAttribute = "HostText";

        public NoneItemHost(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override InvFlowRibbonItemHostType HostType
        {
            get { return InvFlowRibbonItemHostType.None; }
        }

        public override RibbonItem FindItem(string id)
        {
            return null;
        }

        public override void SaveToXML(XmlElement element)
        {
            base.SaveToXML(element);
            element.SetAttribute(s_textAttribute, Text);
        }
    }
}
