using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Separator the API adds to panels.
    /// </summary>
    public class InvFlowRibbonSeparator : FlowRibbonSeparator
    {
    }
}
