// Stand-in for the modeller's assembly-constraint events ("Freeway-Events-AssyConstraints").
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class AssyConstraintEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public AssyConstraintEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Freeway-Events-AssyConstraints"; }
        }

        public event AssyConstraintEventsContextHandler OnConstraintEventAdded;
        public event AssyConstraintEventsContextHandler OnConstraintEventRemoved;

        /// <summary>Tells the listeners the constraint was added (or removed).</summary>
        public void Fire(AssyConstraintEventsContext context, bool added)
        {
            AssyConstraintEventsContextHandler handler = added ? OnConstraintEventAdded : OnConstraintEventRemoved;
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
