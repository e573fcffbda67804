using Autodesk.Windows;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// With debug tooltips on, a tooltip also names the command behind the item.
    /// </summary>
    public static class InvFlowRibbonDebugToolTip
    {
        public static void AddDebugToolTipContent(RibbonItem item)
        {
            string debugText = "Command: " + item.Id;
            RibbonToolTip toolTip = item.ToolTip as RibbonToolTip;
            if (toolTip != null)
                toolTip.ExpandedContent = toolTip.ExpandedContent == null ? debugText : toolTip.ExpandedContent + "\n" + debugText;
            else
                item.ToolTip = item.ToolTip == null ? debugText : item.ToolTip + "\n" + debugText;
        }
    }
}
