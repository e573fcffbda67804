using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Source of the panels the API and the customization create.
    /// </summary>
    public class InvFlowRibbonPanelSource : FlowRibbonPanelSource
    {
    }
}
