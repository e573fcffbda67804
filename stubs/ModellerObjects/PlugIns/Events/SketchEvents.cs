// Stand-in for the modeller's sketch events ("Freeway-Sketch-Events-Sketch").
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class SketchEvents : Autodesk.Catalyst.Components.Framework.Events.Events
    {
        public SketchEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Freeway-Sketch-Events-Sketch"; }
        }

        public event SketchEventContextHandler OnSketchEventAdded;
        public event SketchEventContextHandler OnSketchEventRemoved;
        public event SketchEventContextHandler OnSketchEventActivated;
        public event SketchEventContextHandler OnSketchEventDeactivating;

        /// <summary>Tells the listeners the sketch was added (or removed).</summary>
        public void Fire(SketchEventContext context, bool added)
        {
            SketchEventContextHandler handler = added ? OnSketchEventAdded : OnSketchEventRemoved;
            if (handler != null && Enabled)
                handler(context);
        }

        public void FireActivated(SketchEventContext context)
        {
            if (OnSketchEventActivated != null)
                OnSketchEventActivated(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
