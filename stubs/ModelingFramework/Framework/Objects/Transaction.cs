// Stand-in for the modelling framework: an undoable change to a document. The application's
// transaction manager keeps it; undo and redo call its Undo and Redo.
using System;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public abstract class Transaction : IDisposable
    {
        private readonly Document mDocument;

        protected Transaction(Document document)
        {
            mDocument = document;
        }

        /// <summary>A change recorded by the given manager (the document's application's).</summary>
        protected Transaction(TransactionManager transactionManager, Document document)
            : this(document)
        {
        }

        /// <summary>The document the change was made in.</summary>
        public Document Document
        {
            get { return mDocument; }
        }

        /// <summary>The application of the document.</summary>
        public Application Application
        {
            get { return mDocument != null ? mDocument.Application : null; }
        }

        /// <summary>Whether the change only previews a command's result.</summary>
        public bool Preview { get; set; }

        /// <summary>The manager of the document's application.</summary>
        public TransactionManager TransactionManager
        {
            get { return mDocument != null && mDocument.Application != null ? mDocument.Application.TransactionManager : null; }
        }

        public abstract void Undo();

        public abstract void Redo();

        /// <summary>Undoes a change that is then thrown away (a preview's).</summary>
        public virtual void UndoForDiscard()
        {
            Undo();
        }

        public virtual void PostUndo()
        {
        }

        public virtual void PostRedo()
        {
        }

        /// <summary>Marks the document the change was made in changed.</summary>
        internal virtual void MarkChanged()
        {
            if (mDocument != null)
                mDocument.Dirty = true;
        }

        /// <summary>Drops the change from the manager without undoing it.</summary>
        public virtual void Abort()
        {
            TransactionManager.AbortTransaction(this);
        }

        /// <summary>The memory the change holds, in bytes.</summary>
        public virtual uint Size
        {
            get { return 0; }
        }

        public virtual void Dispose()
        {
        }
    
        /// <summary>The name the undo list shows for the change.</summary>
        public string UserName { get; set; }

        /// <summary>Closes the change; it is already in the undo record, so nothing is left to do here.</summary>
        public virtual void Commit()
        {
        }
    }
}
