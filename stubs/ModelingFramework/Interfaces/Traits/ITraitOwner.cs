// Stand-in for the modelling framework: an object that carries traits and hears when one changes.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public interface ITraitOwner
    {
        void OnTraitChanged(TraitChangedContext context);

        TraitSystem TraitSystem { get; }

        TraitDictionary Traits { get; }
    }
}
