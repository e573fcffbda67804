// Stand-in for the modelling framework: an event about a document, with the object that raised it.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DocumentEventContext : EventContext
    {
        public DocumentEventContext(Application application, object sender, Document document, EventContextTiming timing)
            : base(application, timing)
        {
            Sender = sender;
            Document = document;
        }

        public object Sender { get; private set; }

        public Document Document { get; private set; }

        /// <summary>The file the event is about (e.g. the one dropped on the application).</summary>
        public string Filename { get; set; }
    }
}
