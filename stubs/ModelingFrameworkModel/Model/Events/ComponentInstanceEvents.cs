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

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
