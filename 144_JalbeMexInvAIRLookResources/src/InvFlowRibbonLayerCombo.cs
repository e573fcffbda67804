namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Combo of the layers, with visibility and colour per entry.
    /// </summary>
    public class InvFlowRibbonLayerCombo : InvFlowRibbonComboBox
    {
    }
}
