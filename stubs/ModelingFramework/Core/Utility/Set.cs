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

        /// <summary>The element at the position, in the order the elements were added.</summary>
        public T GetAt(int index)
        {
            int i = 0;
            foreach (T element in this)
            {
                if (i == index)
                    return element;
                i++;
            }
            throw new System.ArgumentOutOfRangeException("index");
        }

        public T this[int index]
        {
            get { return GetAt(index); }
        }

        /// <summary>A new set of the elements of both sets.</summary>
        public Set<T> union(Set<T> other)
        {
            Set<T> result = new Set<T>();
            result.UnionWith(this);
            result.UnionWith(other);
            return result;
        }
    }
}
