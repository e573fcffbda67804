/*
 * Keeps BrowserGadget objects in a linked list in the order they were added, and lets callers add,
 * remove, count and enumerate them. Each member hands its work straight to that list.
 */
using System.Collections;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using System.Collections.Generic;

    public class BrowserFrameGadgets : IEnumerable<BrowserGadget>
    {
        private LinkedList<BrowserGadget> mControls;

        public BrowserFrameGadgets()
        {
            //Initialize collection
            mControls = new LinkedList<BrowserGadget>();
        }

        public void Add(BrowserGadget gadget)
        {
            // Duplicates and null are not rejected, so the same gadget can be listed more than
            // once.
            mControls.AddLast(gadget);
        }

        public void Remove(BrowserGadget gadget)
        {
            // Only the first matching entry goes; an absent gadget leaves the list unchanged.
            mControls.Remove(gadget);
        }

        public int Count()
        {
            return mControls.Count;
        }

        #region IEnumerable<BrowserGadget> Members

        IEnumerator<BrowserGadget> IEnumerable<BrowserGadget>.GetEnumerator()
        {
            return mControls.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mControls.GetEnumerator();
        }

        #endregion
    }
}
