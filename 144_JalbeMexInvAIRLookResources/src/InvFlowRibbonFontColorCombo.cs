namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Combo of the font colour; it keeps no list.
    /// </summary>
    public class InvFlowRibbonFontColorCombo : InvFlowRibbonComboBox
    {
    }
}
