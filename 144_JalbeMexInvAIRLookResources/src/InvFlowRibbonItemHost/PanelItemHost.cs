using System.Xml;
using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources.InvFlowRibbonItemHost
{
    /// <summary>
    /// A command of a ribbon panel; the panel is named by its source id.
    /// </summary>
    public class PanelItemHost : InvFlowRibbonItemHostBase
    {
        internal const string s_panelAttribute = "HostPanelID";

        private RibbonPanel mPanel;
        private string mPanelId;

        public PanelItemHost(RibbonPanel panel)
        {
            mPanel = panel;
            mPanelId = panel.Source.Id;
        }

        public PanelItemHost(string panelId)
        {
            mPanelId = panelId;
        }

        public override InvFlowRibbonItemHostType HostType
        {
            get { return InvFlowRibbonItemHostType.Panel; }
        }

        /// <summary>
        /// A host read back from the saved customization looks for its panel in every ribbon.
        /// </summary>
        public override RibbonItem FindItem(string id)
        {
            if (mPanel == null)
            {
                foreach (FlowRibbonControl ribbon in FlowRibbonControl.Ribbons())
                {
                    foreach (RibbonTab tab in ribbon.Tabs)
                    {
                        mPanel = mPanel ?? tab.FindPanel(mPanelId);
                    }
                }
            }

            if (mPanel == null)
                return null;
            foreach (RibbonItem item in FlowRibbonPanel.GetFlowItemEnumerator(mPanel))
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public override void SaveToXML(XmlElement element)
        {
            base.SaveToXML(element);
            element.SetAttribute(s_panelAttribute, mPanelId);
        }
    }
}
