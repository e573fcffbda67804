using System.Windows.Media;

namespace JalbeMex.InvAIRLookResources
{
    /// <summary>
    /// Entry of the colour combo: a plain colour or a material with its colours, shininess,
    /// opacity and texture.
    /// </summary>
    public class InvFlowRibbonColorComboItem : InvFlowRibbonComboBoxItem
    {
        public bool IsColor { get; set; }
        public Color AmbientColor { get; set; }
        public Color DiffuseColor { get; set; }
        public Color EmissiveColor { get; set; }
        public Color SpecularColor { get; set; }
        public int SpecularPower { get; set; }
        public float Opacity { get; set; }
        public string TextureFile { get; set; }
        public bool IsClear { get; set; }
    }
}
