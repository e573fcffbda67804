// Stand-in for the material library: the pattern texture of a material and how it is laid on.
namespace Autodesk.Catalyst.Components.ProteinMaterialUtility
{
    public class MaterialTextureProperties
    {
        public string TextureFile { get; set; }
        public float UScale { get; set; }
        public float VScale { get; set; }
        public float Rotate { get; set; }
    }
}
