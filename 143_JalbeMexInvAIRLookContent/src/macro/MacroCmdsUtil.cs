using Autodesk.Ribbon.FlowRibbon;
using Autodesk.Windows;
using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookContent.macro
{
    /// <summary>
    /// Macros on the ribbon are items whose id starts with "macro:". The host creates their commands
    /// on request, and gives their icons.
    /// </summary>
    public class MacroCmdsUtil
    {
        private const string s_macroPrefix = "macro:";
        private static MacroCmdsUtil sInstance = new MacroCmdsUtil();

        private MacroCmdsUtil()
        {
        }

        public static MacroCmdsUtil Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// Asks the host to load the command of each macro of the panel; a macro without an image
        /// takes the command's icons.
        /// </summary>
        public void LoadCommands(RibbonPanel panel)
        {
            IRibbonMessages handler = ContentUtil.RibbonMessageHandler;
            if (handler == null || panel.Source == null)
                return;

            foreach (RibbonItem item in FlowRibbonPanel.GetFlowItemEnumerator(panel))
            {
                if (item.Id == null || !item.Id.StartsWith(s_macroPrefix))
                    continue;

                handler.LoadCommandItem(item.Id);
                if (item.Image == null)
                {
                    item.Image = InvUtil.GetBitmapSourceFromHIcon(handler.GetCommandIcon(item.Id, false));
                    item.LargeImage = InvUtil.GetBitmapSourceFromHIcon(handler.GetCommandIcon(item.Id, true));
                }
            }
        }

        public void LoadAllPanelsCommands()
        {
            foreach (FlowRibbonControl ribbon in FlowRibbonControl.Ribbons())
            {
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    foreach (RibbonPanel panel in tab.Panels)
                    {
                        LoadCommands(panel);
                    }
                }
            }
        }
    }
}
