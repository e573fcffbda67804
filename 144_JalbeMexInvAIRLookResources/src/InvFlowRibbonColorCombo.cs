namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Combo of the colour styles, with material colours per entry.
    /// </summary>
    public class InvFlowRibbonColorCombo : InvFlowRibbonComboBox
    {
    }
}
