// Stand-in for the modeller's sketch-grid events ("Freeway-Sketch-Events-SketchGrid").
using Autodesk.Catalyst.Components.Framework.Objects;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class SketchGridEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public SketchGridEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Freeway-Sketch-Events-SketchGrid"; }
        }

        public event SketchGridEventContextHandler OnSketchGridEventUpdated;
        public event SketchGridEventContextHandler OnSketchGridEventLocked;

        public void FireUpdated(SketchGridEventContext context)
        {
            if (OnSketchGridEventUpdated != null)
                OnSketchGridEventUpdated(context);
        }

        public void FireLocked(SketchGridEventContext context)
        {
            if (OnSketchGridEventLocked != null)
                OnSketchGridEventLocked(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
