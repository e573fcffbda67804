// Stand-in for the framework's overlay controls: the marking-menu ("air menu") events of the
// application, under the identifier "Catalyst-Events-AirMenu". The window that gets the menu
// gesture asks whether a menu is permitted, then asks for it; a menu asks for its overflow items
// before it shows them, and a chosen item is reported.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public class AirMenuEvents : Framework.Events.Events
    {
        public const string EventsUniqueIdentifier = "Catalyst-Events-AirMenu";

        public AirMenuEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return EventsUniqueIdentifier; }
        }

        public event MarkingMenuQueryContextHandler OnQueryMarkingMenuPermitted;

        public event MarkingMenuInvokeEventHandler OnInvokeMarkingMenu;

        public event MarkingMenuUpdateOverflowEventHandler OnUpdateOverflow;

        public event MarkingMenuItemSelectEventHandler OnItemSelected;
        /// <summary>A marking menu is about to be shown (sender: the menu).</summary>
        public event MarkingMenuEventHandler OnShowMarkingMenu;

        /// <summary>Asks the listeners whether a menu may show; true unless one refuses.</summary>
        public bool FireQueryMarkingMenuPermitted(MarkingMenuQueryContext context)
        {
            if (Enabled && OnQueryMarkingMenuPermitted != null)
                OnQueryMarkingMenuPermitted(context);
            return context.IsPermitted;
        }

        public void FireInvokeMarkingMenu(Document document, Point location, Window sender)
        {
            if (Enabled && OnInvokeMarkingMenu != null)
                OnInvokeMarkingMenu(document, location, sender);
        }

        public void FireUpdateOverflow(object sender)
        {
            if (Enabled && OnUpdateOverflow != null)
                OnUpdateOverflow(sender);
        }

        public void FireItemSelected(object sender)
        {
            if (Enabled && OnItemSelected != null)
                OnItemSelected(sender);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
