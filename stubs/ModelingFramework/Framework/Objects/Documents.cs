// Stand-in for the modelling framework: the application's open documents; a new one is made by the
// plug-in factory that registers its type.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Documents : List<Document>
    {
        private readonly Application mApplication;

        public Documents(Application application)
        {
            mApplication = application;
        }

        /// <summary>Makes a visible document of the registered type and adds it; null when no plug-in
        /// registers the type.</summary>
        public Document Add(Guid registeredType)
        {
            return Add(registeredType, true);
        }

        /// <summary>Makes a document of the registered type as Add does; the document-opened event tells the plug-ins
        /// it is open, then a visible one becomes the active document.</summary>
        public Document Add(Guid registeredType, bool visible)
        {
            RegisteredType type = new RegisteredTypeManager(mApplication.RegisteredTypeFactories).Query(registeredType);
            Document document = type == null ? null : type.Factory.Create(type, null) as Document;
            if (document == null)
                return null;
            document.Visible = visible;
            Add(document);
            // the main frame holds its window as the host's does
            if (document.DefaultWindow != null)
                mApplication.MDIParent.Add(document);
            Opened(document, visible);
            return document;
        }

        /// <summary>Adds a document made elsewhere, its window held in the main frame as Add does; the document-opened
        /// event tells the plug-ins it is open, then a visible one becomes the active document.</summary>
        public void Add(Document document, bool visible)
        {
            Add(document);
            document.Visible = visible;
            if (document.DefaultWindow != null)
                mApplication.MDIParent.Add(document);
            Opened(document, visible);
        }

        /// <summary>Closes the open document (it is closing from then on): the commands running in it are cancelled and end (the active one first),
        /// as they would in it: it is the active document while they end, then the active one is again what it was;
        /// document-closed (Before) while it is still open, then it leaves the
        /// documents, its undo and redo items dropped, the active one giving way to the last visible document left (or none), and its frame closes, then document-closed
        /// (After); false for a document not open.</summary>
        public new bool Remove(Document document)
        {
            if (!Contains(document))
                return false;
            document.IsClosing = true;
            Document active = mApplication.ActiveDocument;
            if (document.Interactors.Count > 0)
                mApplication.ActiveDocument = document;
            foreach (Interactor interactor in System.Linq.Enumerable.Reverse(document.Interactors))
                interactor.End(Interactor.ReasonsForEnding.Cancelled);
            mApplication.ActiveDocument = active;
            mApplication.EventManager.DocumentEvents.FireDocumentClosed(new Events.DocumentEventContext(mApplication, mApplication, document, Interfaces.Framework.Events.EventContextTiming.Before));
            base.Remove(document);
            mApplication.TransactionManager.RemoveTransactions(document);
            if (mApplication.ActiveDocument == document)
                mApplication.ActiveDocument = FindLast(d => d.Visible);
            System.Windows.Forms.Form frame = document.Frame;
            document.Frame = null;
            if (frame != null)
                frame.Close();
            mApplication.EventManager.DocumentEvents.FireDocumentClosed(new Events.DocumentEventContext(mApplication, mApplication, document, Interfaces.Framework.Events.EventContextTiming.After));
            return true;
        }

        /// <summary>The document-opened event tells the plug-ins it is open (they make its browser); then a visible document becomes the active one.</summary>
        private void Opened(Document document, bool visible)
        {
            mApplication.EventManager.DocumentEvents.FireDocumentOpened(new Events.DocumentOpenEventContext(document, Interfaces.Framework.Events.EventContextTiming.After) { Visible = visible });
            if (visible)
                document.Activate();
        }
    }
}
