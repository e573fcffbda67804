// Stand-in for the drafting host's document manager: drawings opened and closed, with their events.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollection
    {
        private readonly List<Document> mDocuments = new List<Document>();

        public int Count
        {
            get { return mDocuments.Count; }
        }

        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        // Opens a new drawing from the template and makes it the active one.
        public Document Add(string templateFileName)
        {
            var document = new Document(this);
            mDocuments.Add(document);
            Activate(document);
            return document;
        }

        internal void Close(Document document)
        {
            // Raised while the document still counts among the open ones.
            if (DocumentToBeDestroyed != null)
                DocumentToBeDestroyed(this, new DocumentCollectionEventArgs());
            mDocuments.Remove(document);
            Activate(mDocuments.Count > 0 ? mDocuments[mDocuments.Count - 1] : null);
        }

        private void Activate(Document document)
        {
            if (document != null && DocumentActivated != null)
                DocumentActivated(this, new DocumentCollectionEventArgs());
        }
    }
}
