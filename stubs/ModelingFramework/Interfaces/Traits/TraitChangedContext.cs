// Stand-in for the modelling framework: the notice a trait owner gets when one of its traits changes.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public class TraitChangedContext
    {
        public TraitChangedContext(ITrait trait, ValueChangedTiming timing)
        {
            Trait = trait;
            Timing = timing;
        }

        public ITrait Trait { get; private set; }

        public ValueChangedTiming Timing { get; private set; }
    }
}
