// Stand-in for the modelling framework: the physical properties of a body (its material's names).
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class PhysicalProperty
    {
        public PhysicalProperty()
        {
        }

        /// <summary>The physical property of the name, with the material (style) it shows by default.</summary>
        public PhysicalProperty(string displayName, string defaultMaterialInternalName)
        {
            DisplayName = displayName;
            DefaultMaterialInternalName = defaultMaterialInternalName;
        }

        public string DisplayName { get; set; }

        public int EditFlag { get; set; }
        public double Density { get; set; }
        public double YoungsModulus { get; set; }
        public double PoissonRatio { get; set; }
        public double YieldStrength { get; set; }
        public double UltimateTensileStrength { get; set; }
        public double ThermalConductivity { get; set; }
        public double LinearExpansion { get; set; }
        public double SpecificHeat { get; set; }
        public double WeldmentMaterial { get; set; }

        public string DefaultMaterialInternalName { get; set; }

        public string ProteinName { get; set; }

        public void CopyFrom(PhysicalProperty other)
        {
            DefaultMaterialInternalName = other.DefaultMaterialInternalName;
            ProteinName = other.ProteinName;
        }
    }
}
