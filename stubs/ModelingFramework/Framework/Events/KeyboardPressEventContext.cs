// Stand-in for the modelling framework: a key was pressed in a document's window; a listener may mark it handled.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class KeyboardPressEventContext : EventContext
    {
        public KeyboardPressEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }

        public Document Document { get; set; }

        public System.Windows.Forms.KeyPressEventArgs KeyPressEventArgs { get; set; }

        public bool Handled { get; set; }
    }
}
