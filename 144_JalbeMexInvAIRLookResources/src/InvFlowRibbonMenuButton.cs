/*
 * Subclasses the ribbon menu button without adding any members or behavior.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonMenuButton
        : FlowRibbonMenuButton
    {
        public InvFlowRibbonMenuButton()
        {
        }
    }
}
