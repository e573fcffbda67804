// Stand-in for the modelling framework: an event of a document's window (its state changed).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class WindowEventContext : EventContext
    {
        public WindowEventContext(Application application, Document document, Window window, EventContextTiming timing)
            : base(application, timing)
        {
            Document = document;
            Window = window;
        }

        public Document Document { get; private set; }

        public Window Window { get; private set; }
    }
}
