// Stand-in for the modelling framework: the system the traits of an owner belong to; the stand-in
// has one, shared by every owner.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public class TraitSystem
    {
        private static readonly TraitSystem sDefault = new TraitSystem();

        public static TraitSystem GetTraitSystem(ITraitOwner owner)
        {
            return sDefault;
        }
    }
}
