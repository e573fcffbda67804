// Stand-in for the modelling framework: an opacity trait kind.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class OpacityTraitType : TraitType
    {
        protected OpacityTraitType(string identifier, string name)
            : base(identifier, name)
        {
        }
    }
}
