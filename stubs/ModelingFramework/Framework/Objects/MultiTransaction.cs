// Stand-in for the modelling framework: the changes of one command, undone and redone together.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MultiTransaction : Transaction
    {
        private readonly List<Transaction> mTransactions = new List<Transaction>();

        public MultiTransaction(Document document, string name)
            : base(document)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Whether it was opened in a document that was not the active one (a request run on a
        /// background document).</summary>
        internal bool Background { get; set; }

        public List<Transaction> Transactions
        {
            get { return mTransactions; }
        }

        private readonly Dictionary<Document, bool> mMarksBefore = new Dictionary<Document, bool>();

        /// <summary>Each document a change joined it in, with the changed mark it had before that first change.</summary>
        internal Dictionary<Document, bool> MarksBefore
        {
            get { return mMarksBefore; }
        }

        /// <summary>Undoes the changes last to first, then lets each finish.</summary>
        public override void Undo()
        {
            for (int i = mTransactions.Count - 1; i >= 0; i--)
                mTransactions[i].Undo();
            for (int i = mTransactions.Count - 1; i >= 0; i--)
                mTransactions[i].PostUndo();
        }

        public override void UndoForDiscard()
        {
            for (int i = mTransactions.Count - 1; i >= 0; i--)
                mTransactions[i].UndoForDiscard();
        }

        public override void Redo()
        {
            foreach (Transaction transaction in mTransactions)
                transaction.Redo();
            foreach (Transaction transaction in mTransactions)
                transaction.PostRedo();
        }

        internal override void MarkChanged()
        {
            foreach (Transaction transaction in mTransactions)
                transaction.MarkChanged();
        }

        public override uint Size
        {
            get
            {
                uint size = 0;
                foreach (Transaction transaction in mTransactions)
                    size += transaction.Size;
                return size;
            }
        }
    }
}
