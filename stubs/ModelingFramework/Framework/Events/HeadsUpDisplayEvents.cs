// Stand-in for the modelling framework: the heads-up display events.
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class HeadsUpDisplayEvents : Events
    {
        public HeadsUpDisplayEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-HeadsUpDisplay"; }
        }

        /// <summary>A heads-up display was taken off its window (hidden).</summary>
        public event HeadsUpDisplayEventContextHandler OnHeadsUpDisplayRemoved;

        public void FireHeadsUpDisplayRemoved(HeadsUpDisplayEventContext context)
        {
            if (Enabled && OnHeadsUpDisplayRemoved != null)
                OnHeadsUpDisplayRemoved(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
