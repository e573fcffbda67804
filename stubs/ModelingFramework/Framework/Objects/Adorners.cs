// Stand-in for the modelling framework: the adorners in effect; adding one begins it, removing it ends it.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Adorners
    {
        private readonly List<Adorner> mAdorners = new List<Adorner>();

        public int Count
        {
            get { return mAdorners.Count; }
        }

        public void Add(Adorner adorner)
        {
            mAdorners.Add(adorner);
            adorner.OnBegin(this);
        }

        /// <summary>Ends every adorner of the object (with includeDescendants, also those of objects reached through it).</summary>
        public void RemoveAll(object adornedObject, bool includeDescendants)
        {
            foreach (Adorner adorner in mAdorners.ToArray())
            {
                object[] path = adorner.AdornedObject == null ? new object[0] : adorner.AdornedObject.ToArray();
                bool adorns = path.Length > 0 && path[path.Length - 1] == adornedObject;
                if (adorns || (includeDescendants && System.Array.IndexOf(path, adornedObject) >= 0))
                    Remove(adorner);
            }
        }

        public void Remove(Adorner adorner)
        {
            if (mAdorners.Remove(adorner))
            {
                adorner.OnEnd(this);
            }
        }
    }
}
