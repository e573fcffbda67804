// Stand-in for the modelling framework: a path of objects from the first (root) to the last; it is
// also used as a stack whose top is the last object. Enumeration, the indexer and ToArray go from the first.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class TypedPath<V> : IEnumerable<V> where V : class
    {
        private readonly List<V> mItems;

        public TypedPath()
        {
            mItems = new List<V>();
        }

        public TypedPath(int capacity)
        {
            mItems = new List<V>(capacity);
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public V this[int index]
        {
            get { return mItems[index]; }
        }

        public V First
        {
            get { return mItems.Count > 0 ? mItems[0] : null; }
        }

        public V Last
        {
            get { return mItems.Count > 0 ? mItems[mItems.Count - 1] : null; }
        }

        /// <summary>Adds the object after the last.</summary>
        public void Push(V item)
        {
            mItems.Add(item);
        }

        /// <summary>Removes and returns the last object.</summary>
        public V Pop()
        {
            V item = mItems[mItems.Count - 1];
            mItems.RemoveAt(mItems.Count - 1);
            return item;
        }

        public void AddFirst(V item)
        {
            mItems.Insert(0, item);
        }

        public void RemoveFirst()
        {
            mItems.RemoveAt(0);
        }

        public bool Contains(V item)
        {
            return mItems.Contains(item);
        }

        /// <summary>The index of the object from the first, or -1.</summary>
        public int Find(V item)
        {
            return mItems.IndexOf(item);
        }

        /// <summary>Makes this path a copy of the other.</summary>
        public void Copy(TypedPath<V> other)
        {
            mItems.Clear();
            mItems.AddRange(other.mItems);
        }

        public void Clear()
        {
            mItems.Clear();
        }

        /// <summary>The objects from the first to the last.</summary>
        public V[] ToArray()
        {
            return mItems.ToArray();
        }

        public IEnumerator<V> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
