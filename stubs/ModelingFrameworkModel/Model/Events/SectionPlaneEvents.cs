// Stand-in for the model layer's section-plane events ("Catalyst-Events-SectionPlane"), raised by a
// component's section group as a plane joins or leaves it.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class SectionPlaneEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public SectionPlaneEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-SectionPlane"; }
        }

        public event BaseEventContextHandler<SectionPlaneEventContexts> OnAdded;
        public event BaseEventContextHandler<SectionPlaneEventContexts> OnRemoved;

        /// <summary>Tells the listeners the section plane was added (or removed).</summary>
        public void Fire(SectionPlaneEventContexts context, bool added)
        {
            BaseEventContextHandler<SectionPlaneEventContexts> handler = added ? OnAdded : OnRemoved;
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
