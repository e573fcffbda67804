// Stand-in for the modelling framework: a sequence of no elements.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class EmptyEnumerable<T> : IEnumerable<T>
    {
        public IEnumerator<T> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
