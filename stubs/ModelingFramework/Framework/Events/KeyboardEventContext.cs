// Stand-in for the modelling framework: a key pressed or released in a window of the application.
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class KeyboardEventContext : EventContext
    {
        public KeyboardEventContext(Application application, object sender, KeyEventArgs keyEventArgs)
            : base(application, EventContextTiming.Immediate)
        {
            Sender = sender;
            KeyEventArgs = keyEventArgs;
        }

        public object Sender { get; private set; }

        public KeyEventArgs KeyEventArgs { get; private set; }

        /// <summary>Whether a listener has taken the key.</summary>
        public bool Handled { get; set; }
    }
}
