// Stand-in for the modelling framework: a library-material trait kind.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class ProteinMatrialTraitType : TraitType
    {
        protected ProteinMatrialTraitType(string identifier, string name)
            : base(identifier, name)
        {
        }
    }
}
