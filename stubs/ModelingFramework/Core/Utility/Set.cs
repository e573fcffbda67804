// Stand-in for the modelling framework: an unordered collection without repeats.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class Set<T> : HashSet<T>
    {
        /// <summary>Removes every element of the other set.</summary>
        public void RemoveSet(IEnumerable<T> other)
        {
            ExceptWith(other);
        }
    }
}
