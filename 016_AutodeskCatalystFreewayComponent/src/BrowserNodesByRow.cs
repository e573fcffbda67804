/*
 * Maps row numbers to the BrowserNode on each row, with at most one node per row. Add asks the
 * node to work out its row from its position and files it under that key. Remove looks the node up
 * by its stored Row and then sets that Row to -1. Obtain returns null for an empty row.
 */
using System.Collections;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using System.Collections.Generic;

    public class BrowserNodesByRow : IEnumerable<KeyValuePair<int, BrowserNode>>
    {
        private Dictionary<int, BrowserNode> mBrowserNodesByRow;

        public BrowserNodesByRow()
        {
            //Initialize collection
            mBrowserNodesByRow = new Dictionary<int, BrowserNode>();
        }

        public void Add(BrowserNode node)
        {
            int y = node.SetRowFromPosition();
            // Dictionary.Add throws ArgumentException if another node already holds this row.
            mBrowserNodesByRow.Add(y, node);
        }

        public void Remove(BrowserNode node)
        {
            int y = node.Row;
            // The entry is dropped by row alone, without checking that the stored node is this
            // one. If the row is absent, the node's Row is left unchanged.
            if (mBrowserNodesByRow.ContainsKey(y))
            {
                mBrowserNodesByRow.Remove(y);
                node.Row = -1;
            }
        }

        public int Count()
        {
            return mBrowserNodesByRow.Count;
        }

        public void Clear()
        {
            // Unlike Remove, this leaves each node's Row value as it was.
            mBrowserNodesByRow.Clear();
        }

        public BrowserNode Obtain(int key)
        {
            BrowserNode retVal = null;
            // On a miss, TryGetValue sets retVal to null, so an unknown row gives null rather than
            // an exception.
            mBrowserNodesByRow.TryGetValue(key, out retVal);
            return retVal;
        }

        public bool Contains(int key)
        {
            return mBrowserNodesByRow.ContainsKey(key);
        }

        public bool Contains(BrowserNode node)
        {
            // This is a linear scan over every entry, unlike the keyed lookup by row.
            return mBrowserNodesByRow.ContainsValue(node);
        }

        #region IEnumerable<KeyValuePair<int,BrowserNode>> Members

        IEnumerator<KeyValuePair<int, BrowserNode>> IEnumerable<KeyValuePair<int, BrowserNode>>.GetEnumerator()
        {
            // Dictionary order is not guaranteed to follow row order.
            return mBrowserNodesByRow.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mBrowserNodesByRow.GetEnumerator();
        }

        #endregion
    }
}
