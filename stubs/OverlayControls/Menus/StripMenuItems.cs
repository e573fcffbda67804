// Stand-in for the framework's overlay controls: the entries of a strip menu, in their order.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class StripMenuItems : IEnumerable<StripMenuItem>
    {
        private readonly List<StripMenuItem> mItems = new List<StripMenuItem>();

        public int Count
        {
            get { return mItems.Count; }
        }

        public void Add(StripMenuItem item)
        {
            mItems.Add(item);
        }

        /// <summary>The entry at the index, or null outside the list.</summary>
        public StripMenuItem GetItem(int index)
        {
            return index >= 0 && index < mItems.Count ? mItems[index] : null;
        }

        public void Clear()
        {
            mItems.Clear();
        }

        public IEnumerator<StripMenuItem> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
