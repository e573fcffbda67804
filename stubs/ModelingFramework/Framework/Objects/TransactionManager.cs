// Stand-in for the modelling framework: the application's undo record. A command's changes are
// gathered in a multi-transaction, which becomes one undo item when it ends; a change made with no
// multi-transaction open is an undo item of its own. A new undo item empties the redo list.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class TransactionManager
    {
        private readonly TransactionStack mUndoItems = new TransactionStack();
        private MultiTransaction mOpen;
        private int mDepth;

        public TransactionStack UndoItems
        {
            get { return mUndoItems; }
        }

        private readonly TransactionStack mRedoItems = new TransactionStack();

        /// <summary>The undone items that can be redone.</summary>
        public TransactionStack RedoItems
        {
            get { return mRedoItems; }
        }

        /// <summary>Drops every undo item, so nothing done so far can be undone.</summary>
        public void TruncateUndo()
        {
            mUndoItems.Clear();
        }

        /// <summary>Forgets a closed document's changes: its undo and redo items, and its open multi-transaction.</summary>
        internal void RemoveTransactions(Document document)
        {
            mUndoItems.RemoveTransactions(document);
            mRedoItems.RemoveTransactions(document);
            if (mOpen != null && mOpen.Document == document)
            {
                mOpen = null;
                mDepth = 0;
            }
        }

        /// <summary>Opens a multi-transaction; a nested one joins the one already open.</summary>
        public void StartMultiTransaction(Document document, string name)
        {
            if (mDepth++ == 0)
                mOpen = new MultiTransaction(document, name);
        }

        /// <summary>Adds a change to the open multi-transaction (once). The flag is passed false by
        /// every caller.</summary>
        public void AddToMultiTransaction(Transaction transaction, bool flag)
        {
            if (mOpen == null)
            {
                mUndoItems.Push(transaction);
                mRedoItems.Clear();
                return;
            }
            if (!mOpen.Transactions.Contains(transaction))
                mOpen.Transactions.Add(transaction);
        }

        /// <summary>Closes the multi-transaction; the outermost end makes it an undo item when it
        /// holds a change.</summary>
        public void EndMultiTransaction()
        {
            if (mDepth == 0 || --mDepth > 0)
                return;
            if (mOpen.Transactions.Count > 0)
            {
                mUndoItems.Push(mOpen);
                mRedoItems.Clear();
            }
            mOpen = null;
        }

        /// <summary>The name of the unit of work undo would take back (the closest multi-transaction's), or null.</summary>
        public string GetUndoTransactingUnitName()
        {
            MultiTransaction closest = mUndoItems.PeekClosest() as MultiTransaction;
            return closest != null ? closest.Name : null;
        }

        /// <summary>Opens a change made outside a command's multi-transaction; it is recorded when it commits.</summary>
        public void StartTransaction(Document document, Transaction transaction)
        {
        }

        /// <summary>Records a started change: in the open multi-transaction, else as an undo item of its own.</summary>
        public void CommitTransaction(Transaction transaction)
        {
            AddToMultiTransaction(transaction, false);
        }

        /// <summary>Drops a change from the record without undoing it.</summary>
        public void AbortTransaction(Transaction transaction)
        {
            if (mOpen != null)
                mOpen.Transactions.Remove(transaction);
            mUndoItems.Remove(transaction);
        }

        /// <summary>Closes the multi-transaction (the context names nothing here).</summary>
        public void EndMultiTransaction(object context)
        {
            EndMultiTransaction();
        }

        /// <summary>Undoes the open multi-transaction's changes and throws them away (an aborted
        /// drag); with none open, the last undo item.</summary>
        public void UndoAndDiscard(object context)
        {
            if (mOpen != null)
            {
                for (int i = mOpen.Transactions.Count - 1; i >= 0; i--)
                    mOpen.Transactions[i].UndoForDiscard();
                mOpen.Transactions.Clear();
                return;
            }
            Transaction last = mUndoItems.PeekClosest();
            if (last != null)
            {
                last.UndoForDiscard();
                mUndoItems.Remove(last);
            }
        }

        /// <summary>Undoes the open multi-transaction's changes (a command's previews) and throws them
        /// away; with none open there is nothing to discard.</summary>
        public void UndoForDiscardCurrentTransactions(bool notify)
        {
            if (mOpen != null)
                UndoAndDiscard(null);
        }

        /// <summary>Opens a multi-transaction with a context for its undo item (none is kept here).</summary>
        public void StartMultiTransaction(Document document, string name, object context)
        {
            StartMultiTransaction(document, name);
        }
    }
}
