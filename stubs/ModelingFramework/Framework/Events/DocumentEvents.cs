// Stand-in for the modelling framework: the application's document events; whoever opens a
// document raises OnDocumentEventOpened through FireDocumentOpened, the documents a closing one, the application
// a change of its active document, a translator a file it opens, the main frame a file dropped on its windows.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DocumentEvents
    {
        public event DocumentOpenEventContextHandler OnDocumentEventOpened;
        public event DocumentEventContextHandler OnDocumentEventActivated;
        public event DocumentEventContextHandler OnDocumentEventClosed;
        public event DocumentEventContextHandler OnDocumentEventSave;
        public event DocumentEventContextHandler OnDocumentEventModified;
        public event DocumentEventContextHandler OnDocumentEventStartDefaultCommand;
        public event DocumentEventContextHandler OnDocumentEventDeactivated;
        public event DocumentEventContextHandler OnDocumentEventDropped;
        /// <summary>A file was translated into documents (opened or replacing a document).</summary>
        public event DocumentTranslationContextHandler OnDocumentEventFileTranslation;

        public void FireDocumentOpened(DocumentOpenEventContext context)
        {
            DocumentOpenEventContextHandler handler = OnDocumentEventOpened;
            if (handler != null)
                handler(context);
        }

        public void FireDocumentDropped(DocumentEventContext context)
        {
            if (OnDocumentEventDropped != null)
                OnDocumentEventDropped(context);
        }

        public void FireDocumentModified(DocumentEventContext context)
        {
            if (OnDocumentEventModified != null)
                OnDocumentEventModified(context);
        }

        public void FireDocumentClosed(DocumentEventContext context)
        {
            if (OnDocumentEventClosed != null)
                OnDocumentEventClosed(context);
        }

        public void FireDocumentDeactivated(DocumentEventContext context)
        {
            if (OnDocumentEventDeactivated != null)
                OnDocumentEventDeactivated(context);
        }

        public void FireDocumentActivated(DocumentEventContext context)
        {
            if (OnDocumentEventActivated != null)
                OnDocumentEventActivated(context);
        }

        public void FireFileTranslation(DocumentTranslationContext context)
        {
            if (OnDocumentEventFileTranslation != null)
                OnDocumentEventFileTranslation(context);
        }

        /// <summary>Asks the listeners to start the default command in the document.</summary>
        public void FireStartDefaultCommand(DocumentEventContext context)
        {
            if (OnDocumentEventStartDefaultCommand != null)
                OnDocumentEventStartDefaultCommand(context);
        }
    }
}
