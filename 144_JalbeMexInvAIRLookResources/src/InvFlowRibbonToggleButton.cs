using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Thin subclass of the ribbon toggle button; adds no behaviour of its own.
    /// </summary>
    public class InvFlowRibbonToggleButton
        : FlowRibbonToggleButton
    {
        public InvFlowRibbonToggleButton()
        {
        }
    }
}
