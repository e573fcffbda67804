// Stand-in for the modelling framework: the application's undo record. A command's changes are
// gathered in its document's multi-transaction, which becomes one undo item when it ends; a change made
// with no multi-transaction open in its document joins the running change request's, else is an undo item
// of its own. A change recorded marks its document changed (changes thrown away from an open multi-transaction
// leave the mark as it was before them). A new undo item, or a change joining another
// document's request, empties its document's redo items.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class TransactionManager
    {
        private readonly TransactionStack mUndoItems = new TransactionStack();
        // each start not yet ended, the latest last: its document's open multi-transaction (a nested start repeats it)
        private readonly List<MultiTransaction> mOpen = new List<MultiTransaction>();
        // the documents whose change request is running, the latest last
        private readonly List<Document> mRequests = new List<Document>();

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
            mOpen.RemoveAll(open => open.Document == document);
        }

        /// <summary>The document's open multi-transaction, or null.</summary>
        private MultiTransaction Open(Document document)
        {
            return mOpen.Find(open => open.Document == document);
        }

        /// <summary>The open multi-transaction a call naming no document acts on: the latest started, when it was
        /// opened in a document then not the active one (a request run on a background document, ended within its
        /// call); else the active document's, or null.</summary>
        private MultiTransaction Current()
        {
            MultiTransaction latest = mOpen.LastOrDefault();
            return latest != null && latest.Background ? latest : Open(Application.ApplicationInstance.ActiveDocument);
        }

        /// <summary>Opens the document's multi-transaction; a nested one joins the one already open in the document.</summary>
        public void StartMultiTransaction(Document document, string name)
        {
            mOpen.Add(Open(document) ?? new MultiTransaction(document, name) { Background = document != Application.ApplicationInstance.ActiveDocument });
        }

        /// <summary>Opens the multi-transaction of a change request run on the document (see StartMultiTransaction);
        /// while it runs, a change to a document with none open joins it.</summary>
        public void StartRequestMultiTransaction(Document document, string name)
        {
            StartMultiTransaction(document, name);
            mRequests.Add(document);
        }

        /// <summary>Closes the multi-transaction of the document's change request that ends.</summary>
        public void EndRequestMultiTransaction(Document document)
        {
            mRequests.RemoveAt(mRequests.Count - 1);
            EndMultiTransactionOf(document);
        }

        /// <summary>Adds a change to its document's open multi-transaction (once), else to the running change
        /// request's (emptying its own document's redo items, as its own undo item would); its document is marked
        /// changed. The flag is passed false by every caller.</summary>
        public void AddToMultiTransaction(Transaction transaction, bool flag)
        {
            MultiTransaction open = Open(transaction.Document) ?? (mRequests.Count > 0 ? Open(mRequests[mRequests.Count - 1]) : null);
            if (open != null && transaction.Document != null && !open.MarksBefore.ContainsKey(transaction.Document))
                open.MarksBefore.Add(transaction.Document, transaction.Document.Dirty);
            transaction.MarkChanged();
            if (open == null)
            {
                mUndoItems.Push(transaction);
                mRedoItems.RemoveTransactions(transaction.Document);
                return;
            }
            if (open.Document != transaction.Document)
                mRedoItems.RemoveTransactions(transaction.Document);
            if (!open.Transactions.Contains(transaction))
                open.Transactions.Add(transaction);
        }

        /// <summary>Closes the current multi-transaction (see Current); the outermost end makes it an undo item
        /// when it holds a change.</summary>
        public void EndMultiTransaction()
        {
            End(Current());
        }

        /// <summary>Closes the document's multi-transaction (the one a command or request opened there), whichever
        /// document is active.</summary>
        public void EndMultiTransactionOf(Document document)
        {
            End(Open(document));
        }

        private void End(MultiTransaction open)
        {
            if (open == null)
                return;
            mOpen.RemoveAt(mOpen.LastIndexOf(open));
            if (!mOpen.Contains(open) && open.Transactions.Count > 0)
            {
                mUndoItems.Push(open);
                mRedoItems.RemoveTransactions(open.Document);
            }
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

        /// <summary>Records a started change: in its document's open multi-transaction, else as an undo item of its own.</summary>
        public void CommitTransaction(Transaction transaction)
        {
            AddToMultiTransaction(transaction, false);
        }

        /// <summary>Drops a change from the record without undoing it.</summary>
        public void AbortTransaction(Transaction transaction)
        {
            foreach (MultiTransaction open in mOpen)
                open.Transactions.Remove(transaction);
            mUndoItems.Remove(transaction);
        }

        /// <summary>Closes the current multi-transaction (the context names nothing here).</summary>
        public void EndMultiTransaction(object context)
        {
            EndMultiTransaction();
        }

        /// <summary>Undoes the current multi-transaction's changes and throws them away (an aborted
        /// drag), leaving each of their documents with the changed mark it had before them; with none open,
        /// the active document's last undo item.</summary>
        public void UndoAndDiscard(object context)
        {
            MultiTransaction open = Current();
            if (open != null)
            {
                open.UndoForDiscard();
                open.Transactions.Clear();
                foreach (KeyValuePair<Document, bool> mark in open.MarksBefore)
                    mark.Key.Dirty = mark.Value;
                open.MarksBefore.Clear();
                return;
            }
            Transaction last = mUndoItems.PeekClosest();
            if (last != null)
            {
                last.UndoForDiscard();
                mUndoItems.Remove(last);
            }
        }

        /// <summary>Undoes the current multi-transaction's changes (a command's previews) and throws them
        /// away; with none open there is nothing to discard.</summary>
        public void UndoForDiscardCurrentTransactions(bool notify)
        {
            if (Current() != null)
                UndoAndDiscard(null);
        }

        /// <summary>Opens a multi-transaction with a context for its undo item (none is kept here).</summary>
        public void StartMultiTransaction(Document document, string name, object context)
        {
            StartMultiTransaction(document, name);
        }
    }
}
