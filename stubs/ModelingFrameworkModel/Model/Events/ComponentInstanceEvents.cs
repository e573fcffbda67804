// Stand-in for the model layer's component-instance events ("Catalyst-Events-ComponentInstance").
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ComponentInstanceEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public ComponentInstanceEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-ComponentInstance"; }
        }

        public event ComponentInstanceEventContextHandler OnComponentInstanceEventAdded;
        public event ComponentInstanceEventContextHandler OnComponentInstanceEventRemoved;

        /// <summary>Tells the listeners the instance was added (or removed).</summary>
        public void Fire(ComponentInstanceEventContext context, bool added)
        {
            ComponentInstanceEventContextHandler handler = added ? OnComponentInstanceEventAdded : OnComponentInstanceEventRemoved;
            if (handler != null && Enabled)
                handler(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
