// Stand-in for the modelling framework: a set of paths, each kept once.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class PathedObjectSet : IEnumerable<PathedObject>
    {
        private readonly List<PathedObject> mPaths = new List<PathedObject>();

        public PathedObjectSet()
        {
        }

        /// <summary>A set of the paths given.</summary>
        public PathedObjectSet(IEnumerable<PathedObject> paths)
        {
            foreach (PathedObject path in paths)
                Add(path);
        }

        public int Count
        {
            get { return mPaths.Count; }
        }

        /// <summary>The path at the index, in the order the paths were added.</summary>
        public PathedObject this[int index]
        {
            get { return mPaths[index]; }
        }

        public void Add(PathedObject path)
        {
            if (!mPaths.Contains(path))
                mPaths.Add(path);
        }

        public IEnumerator<PathedObject> GetEnumerator()
        {
            return mPaths.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
