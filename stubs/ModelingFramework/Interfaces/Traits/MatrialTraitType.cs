// Stand-in for the modelling framework: a material trait kind.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class MatrialTraitType : TraitType
    {
        protected MatrialTraitType(string identifier, string name)
            : base(identifier, name)
        {
        }
    }
}
