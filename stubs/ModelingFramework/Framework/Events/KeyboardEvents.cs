// Stand-in for the modelling framework: the keyboard events of the documents' windows.
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class KeyboardEvents : Events
    {
        public KeyboardEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Keyboard"; }
        }

        /// <summary>A character key was pressed in a document's window.</summary>
        public event KeyboardPressEventContextHandler OnKeyboardEventKeyPress;

        public void FireKeyPress(KeyboardPressEventContext context)
        {
            if (Enabled && OnKeyboardEventKeyPress != null)
                OnKeyboardEventKeyPress(context);
        }

        /// <summary>A key went down in a document's window.</summary>
        public event KeyboardEventContextHandler OnKeyboardEventKeyDown;

        public void FireKeyDown(KeyboardEventContext context)
        {
            if (Enabled && OnKeyboardEventKeyDown != null)
                OnKeyboardEventKeyDown(context);
        }

        /// <summary>A key went up in a document's window.</summary>
        public event KeyboardEventContextHandler OnKeyboardEventKeyUp;

        public void FireKeyUp(KeyboardEventContext context)
        {
            if (Enabled && OnKeyboardEventKeyUp != null)
                OnKeyboardEventKeyUp(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
