// Stand-in for the modelling framework: a drag of the selection with the mouse, in a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DragEventContext : SelectionEventContext
    {
        public DragEventContext(Application application, Document document, Selection selection, MouseEventContext mouseEventContext)
            : base(application, document, selection)
        {
            MouseEventContext = mouseEventContext;
        }

        public MouseEventContext MouseEventContext { get; private set; }

        /// <summary>The selections dragged (the one the drag started on).</summary>
        public System.Collections.Generic.List<Selection> Selections
        {
            get { return new System.Collections.Generic.List<Selection> { Selection }; }
        }
    }
}
