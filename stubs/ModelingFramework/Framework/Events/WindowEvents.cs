// Stand-in for the modelling framework: the events of the documents' windows.
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class WindowEvents : Events
    {
        public WindowEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Window"; }
        }

        public event WindowEventContextHandler OnWindowEventSizeChanged;

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
