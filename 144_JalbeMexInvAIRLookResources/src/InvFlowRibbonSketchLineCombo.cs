namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Combo of the sketch line type, filled with names and line images by the host.
    /// </summary>
    public class InvFlowRibbonSketchLineCombo : InvFlowRibbonComboBox
    {
    }
}
