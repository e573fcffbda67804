// Stand-in for the modelling framework: a selection made in a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionEventContext : EventContext
    {
        public SelectionEventContext(Application application, Document document, Selection selection)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
            Selection = selection;
        }

        public Document Document { get; private set; }

        public Selection Selection { get; private set; }

        /// <summary>The document's selection set.</summary>
        public SelectionSet SelectionSet
        {
            get { return Document != null ? Document.SelectionSet : null; }
        }

        /// <summary>The mouse event the selection was made with, or null.</summary>
        public MouseEventContext MouseEventContext { get; set; }

        public bool Handled { get; set; }
    }
}
