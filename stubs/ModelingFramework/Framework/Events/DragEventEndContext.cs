// Stand-in for the modelling framework: the end of a drag.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DragEventEndContext : DragEventContext
    {
        public DragEventEndContext(Application application, Document document, Selection selection, MouseEventContext mouseEventContext)
            : base(application, document, selection, mouseEventContext)
        {
        }
    }
}
