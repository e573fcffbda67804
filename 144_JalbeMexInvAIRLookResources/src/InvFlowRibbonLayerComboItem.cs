namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Entry of the layer combo.
    /// </summary>
    public class InvFlowRibbonLayerComboItem : InvFlowRibbonComboBoxItem
    {
        public bool IsLayerVisible { get; set; }
        public string LayerColor { get; set; }
        public bool IsRealLayer { get; set; }
    }
}
