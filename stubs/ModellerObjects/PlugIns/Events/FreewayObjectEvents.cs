// Stand-in for the modeller's events: the browser-object events ("Freeway-Events-BrowserObject"); whoever adds, removes or changes a browseable object fires them.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class FreewayObjectEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public FreewayObjectEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Freeway-Events-BrowserObject"; }
        }

        public event ObjectEventContextHandler OnObjectAddedEvent;
        public event ObjectEventContextHandler OnObjectRemovedEvent;
        public event ObjectEventContextHandler OnObjectModifiedEvent;

        public void FireObjectAdded(FreewayObjectEventContext context)
        {
            if (OnObjectAddedEvent != null && Enabled)
                OnObjectAddedEvent(context);
        }

        public void FireObjectRemoved(FreewayObjectEventContext context)
        {
            if (OnObjectRemovedEvent != null && Enabled)
                OnObjectRemovedEvent(context);
        }

        public void FireObjectModified(FreewayObjectEventContext context)
        {
            if (OnObjectModifiedEvent != null && Enabled)
                OnObjectModifiedEvent(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
