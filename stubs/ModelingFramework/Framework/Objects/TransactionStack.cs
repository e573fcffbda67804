// Stand-in for the modelling framework: the undo (or redo) items of the transaction manager, the
// latest on top.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class TransactionStack
    {
        private readonly List<Transaction> mItems = new List<Transaction>();

        public int Count
        {
            get { return mItems.Count; }
        }

        /// <summary>The latest item, or null.</summary>
        public Transaction PeekClosest()
        {
            return mItems.Count > 0 ? mItems[mItems.Count - 1] : null;
        }

        internal void Push(Transaction transaction)
        {
            mItems.Add(transaction);
        }

        internal bool Remove(Transaction transaction)
        {
            return mItems.Remove(transaction);
        }

        internal void Clear()
        {
            mItems.Clear();
        }

        /// <summary>Drops the items made in the document.</summary>
        public void RemoveTransactions(Document document)
        {
            mItems.RemoveAll(transaction => transaction.Document == document);
        }
    }
}
