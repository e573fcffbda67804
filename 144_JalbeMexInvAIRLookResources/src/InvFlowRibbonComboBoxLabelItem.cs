/*
 * Gives the combo's placeholder entry, shown while nothing is selected, its own type; it adds no
 * members.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Ribbon.FlowRibbon;

namespace JalbeMex.InvAIRLookResources
{
    public class InvFlowRibbonComboBoxLabelItem : InvFlowRibbonButton
    {
        public InvFlowRibbonComboBoxLabelItem()
        {
        }
    }
}
