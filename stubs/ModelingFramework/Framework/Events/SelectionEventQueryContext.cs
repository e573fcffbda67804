// Stand-in for the modelling framework: asks the listeners whether a selection (or a highlight) may be
// made; a listener may forbid it and mark the question handled.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionEventQueryContext : SelectionEventContext
    {
        public SelectionEventQueryContext(Application application, Document document, Selection selection)
            : base(application, document, selection)
        {
            IsPermitted = true;
        }

        /// <summary>The question asked about a selection in a window (of the window's document).</summary>
        public SelectionEventQueryContext(Application application, Window window, Selection selection)
            : this(application, window != null ? window.Document : null, selection)
        {
        }

        public bool IsPermitted { get; set; }
    }
}
