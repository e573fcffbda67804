// Stand-in for the modelling framework: what the document-opened event reports.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DocumentOpenEventContext : DocumentEventContext
    {
        public DocumentOpenEventContext(Document document, EventContextTiming timing)
            : base(Application.ApplicationInstance, null, document, timing)
        {
            Document = document;
            Timing = timing;
        }

        public Document Document { get; private set; }

        public EventContextTiming Timing { get; private set; }

        /// <summary>Whether the document is opened in a window (false for one opened hidden).</summary>
        public bool Visible { get; set; } = true;
    }
}
