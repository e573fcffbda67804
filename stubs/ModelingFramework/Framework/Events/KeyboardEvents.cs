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

        public event KeyboardPressEventContextHandler OnKeyboardEventKeyPress;

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
