// Stand-in for the modelling framework: an enumerator over nothing.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class EmptyEnumerator<T> : IEnumerator<T>
    {
        public T Current
        {
            get { return default(T); }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        public void Dispose()
        {
        }
    }
}
