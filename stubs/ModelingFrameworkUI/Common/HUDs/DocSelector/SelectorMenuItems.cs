// Stand-in for the modelling framework's user interface layer: the thumbnails of a strip, in order.
using System.Collections.Generic;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class SelectorMenuItems
    {
        private readonly List<SelectorMenuItem> mItems = new List<SelectorMenuItem>();

        public int Count
        {
            get { return mItems.Count; }
        }

        public SelectorMenuItem GetItem(int index)
        {
            return mItems[index];
        }

        internal void Add(SelectorMenuItem item)
        {
            mItems.Add(item);
        }

        public void Clear()
        {
            mItems.Clear();
        }
    }
}
