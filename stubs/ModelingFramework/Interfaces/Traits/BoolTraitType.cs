// Stand-in for the modelling framework: a yes/no trait kind.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class BoolTraitType : TraitType
    {
        protected BoolTraitType(string identifier, string name)
            : base(identifier, name)
        {
        }
    }
}
