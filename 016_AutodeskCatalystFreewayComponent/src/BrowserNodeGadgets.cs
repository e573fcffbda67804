/*
 * Holds BrowserNodeGadget objects in a linked list whose order is the order of the Add calls.
 * Enumeration walks that same left-to-right order. Remove and Count act directly on the list.
 */
using System.Collections;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using System.Collections.Generic;

    /// <summary>
    /// Collection of BrowserNodeGadget's. They are ordered from left to right that how the are added.
    /// </summary>
    public class BrowserNodeGadgets : IEnumerable<BrowserNodeGadget>
    {
        private LinkedList<BrowserNodeGadget> mGadgets;

        public BrowserNodeGadgets()
        {
            //Initialize collection
            mGadgets = new LinkedList<BrowserNodeGadget>();
        }

        public void Add(BrowserNodeGadget gadget)
        {
            mGadgets.Contains(gadget);
            // Appending at the tail is what keeps gadgets ordered left to right as added.
            mGadgets.AddLast(gadget);
        }

        public void Remove(BrowserNodeGadget gadget)
        {
            // Removes only the first occurrence, and does nothing if the gadget is not held.
            mGadgets.Remove(gadget);
        }

        public int Count()
        {
            return mGadgets.Count;
        }

        #region IEnumerable<BrowserNodeGadget> Members

        IEnumerator<BrowserNodeGadget> IEnumerable<BrowserNodeGadget>.GetEnumerator()
        {
            // Changing the collection during this enumeration makes the enumerator throw
            // InvalidOperationException.
            return mGadgets.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mGadgets.GetEnumerator();
        }

        #endregion
    }
}
