// Stand-in for the modelling framework: asks the listeners whether a drag may start.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DragEventQueryContext : DragEventContext
    {
        public DragEventQueryContext(Application application, Document document, Selection selection, MouseEventContext mouseEventContext)
            : base(application, document, selection, mouseEventContext)
        {
            IsPermitted = true;
        }

        public bool IsPermitted { get; set; }

        /// <summary>Whether the object dragged is selected before the drag starts.</summary>
        public bool SelectBeforeDrag { get; set; }
    }
}
