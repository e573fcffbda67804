// Stand-in for the model layer's section-plane events ("Catalyst-Events-SectionPlane").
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

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
