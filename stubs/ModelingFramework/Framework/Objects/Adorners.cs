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

        public void Remove(Adorner adorner)
        {
            if (mAdorners.Remove(adorner))
            {
                adorner.OnEnd(this);
            }
        }
    }
}
