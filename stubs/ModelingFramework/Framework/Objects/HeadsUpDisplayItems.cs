// Stand-in for the modelling framework: the items of a heads-up display.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplayItems : IEnumerable
    {
        private readonly List<HeadsUpDisplayItem> mItems = new List<HeadsUpDisplayItem>();

        protected List<HeadsUpDisplayItem> List
        {
            get { return mItems; }
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public void Add(HeadsUpDisplayItem item)
        {
            mItems.Add(item);
        }

        public void Clear()
        {
            mItems.Clear();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
