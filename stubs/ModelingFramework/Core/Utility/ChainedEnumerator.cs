// Stand-in for the modelling framework: enumerates the elements of several enumerators one after the
// other (elements that are not of the element type are skipped).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class ChainedEnumerator<T> : IEnumerable<T>
    {
        private readonly List<IEnumerator> mEnumerators;

        public ChainedEnumerator(List<IEnumerator> enumerators)
        {
            mEnumerators = enumerators;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (IEnumerator enumerator in mEnumerators)
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current is T)
                        yield return (T)enumerator.Current;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
