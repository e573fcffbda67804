namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Image combo of the lighting styles; its entries take the combo's image id.
    /// </summary>
    public class InvFlowRibbonLightingStyleCombo : InvFlowRibbonImageCombo
    {
    }
}
