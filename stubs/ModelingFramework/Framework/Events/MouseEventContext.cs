// Stand-in for the modelling framework: a mouse event over a document's window.
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class MouseEventContext : EventContext
    {
        public MouseEventContext(Application application, Document document, MouseEventArgs mouseEventArgs)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
            MouseEventArgs = mouseEventArgs;
        }

        public Document Document { get; private set; }

        public MouseEventArgs MouseEventArgs { get; private set; }

        /// <summary>Where the pointer was on the screen.</summary>
        public System.Drawing.Point ScreenCursorPosition { get; set; }

        public bool Handled { get; set; }
    }
}
