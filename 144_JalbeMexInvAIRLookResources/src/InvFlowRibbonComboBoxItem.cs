/*
 * Marks the entries the combo box builds from the host list; adds nothing to the button it
 * extends.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonComboBoxItem : InvFlowRibbonButton
    {
        public InvFlowRibbonComboBoxItem()
        {
        }
    }
}
