// Stand-in for the modelling framework: the physical properties of a body (its material's names).
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class PhysicalProperty
    {
        public string DefaultMaterialInternalName { get; set; }

        public string ProteinName { get; set; }

        public void CopyFrom(PhysicalProperty other)
        {
            DefaultMaterialInternalName = other.DefaultMaterialInternalName;
            ProteinName = other.ProteinName;
        }
    }
}
