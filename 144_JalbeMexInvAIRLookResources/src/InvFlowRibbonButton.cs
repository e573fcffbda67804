/*
 * Subclasses the ribbon button without adding members; both combo-box item types derive from it.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonButton
        : FlowRibbonButton
    {
        public InvFlowRibbonButton()
        {
        }
    }
}
