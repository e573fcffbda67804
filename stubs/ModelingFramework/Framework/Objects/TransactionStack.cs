// Stand-in for the modelling framework: the undo (or redo) items of the transaction manager, the
// latest on top; undo and redo take the active document's.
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

        /// <summary>The latest item of the active document (with none active, of any), or null.</summary>
        public Transaction PeekClosest()
        {
            Document active = Application.ApplicationInstance.ActiveDocument;
            return mItems.FindLast(transaction => active == null || transaction.Document == active);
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
