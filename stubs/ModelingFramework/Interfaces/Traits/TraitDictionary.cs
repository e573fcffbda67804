// Stand-in for the modelling framework: the traits of an owner, by trait type.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public class TraitDictionary : IEnumerable<ITrait>
    {
        private readonly Dictionary<ITraitType, ITrait> mTraits = new Dictionary<ITraitType, ITrait>();

        public TraitDictionary(ITraitOwner owner)
        {
        }

        /// <summary>Adds the trait under its type (a null trait is not kept).</summary>
        public void Add(ITrait trait)
        {
            if (trait != null)
                mTraits[trait.Type] = trait;
        }

        public IEnumerator<ITrait> GetEnumerator()
        {
            return mTraits.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
