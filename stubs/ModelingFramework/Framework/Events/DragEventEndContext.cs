// Stand-in for the modelling framework: the end of a drag.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DragEventEndContext : DragEventContext
    {
        /// <summary>Whether the selection is emptied after the drag (on unless a listener turns it off).</summary>
        public bool ClearAfterDrag { get; set; } = true;

        public DragEventEndContext(Application application, Document document, Selection selection, MouseEventContext mouseEventContext)
            : base(application, document, selection, mouseEventContext)
        {
        }
    }
}
