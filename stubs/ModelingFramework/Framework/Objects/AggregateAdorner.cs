// Stand-in for the modelling framework: an adorner made of nested adorners, begun and ended with it.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class AggregateAdorner : Adorner
    {
        private readonly List<Adorner> mNestedAdorners = new List<Adorner>();

        protected AggregateAdorner(PathedObject adornedObject)
            : base(adornedObject)
        {
        }

        public IList<Adorner> NestedAdorners
        {
            get { return mNestedAdorners; }
        }

        public void Add(Adorner adorner)
        {
            mNestedAdorners.Add(adorner);
        }

        protected internal override void OnBegin(Adorners adorners)
        {
            foreach (Adorner adorner in mNestedAdorners)
                adorner.OnBegin(adorners);
        }

        protected internal override void OnEnd(Adorners adorners)
        {
            for (int i = mNestedAdorners.Count - 1; i >= 0; i--)
                mNestedAdorners[i].OnEnd(adorners);
        }
    }
}
