// Stand-in for the modeller's object model: the sketches of a component.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Sketches : IEnumerable
    {
        private readonly List<Sketch> mSketches = new List<Sketch>();

        public void Add(Sketch sketch)
        {
            mSketches.Add(sketch);
        }

        public void Remove(Sketch sketch)
        {
            mSketches.Remove(sketch);
        }

        public int Count
        {
            get { return mSketches.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return mSketches.GetEnumerator();
        }
        /// <summary>The component the sketches belong to.</summary>
        public object Owner { get; set; }
    }
}
