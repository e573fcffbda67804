// Part of the host modeller stand-in (no interop type): the host's read-only collections, indexed from 1.
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class HostList<T> : IEnumerable
    {
        internal readonly List<T> Items;

        internal HostList(IEnumerable<T> items)
        {
            Items = new List<T>(items);
        }

        public int Count { get { return Items.Count; } }

        public T this[int Index] { get { return Items[Index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
