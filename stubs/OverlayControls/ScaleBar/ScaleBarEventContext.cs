// Stand-in for the framework's overlay controls: a scale bar's slider has moved: its value in world
// length and its place on the bar in pixels.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using EventContext = Autodesk.Catalyst.Components.Framework.Events.EventContext;

namespace Autodesk.Catalyst.Components.OverlayControls.ScaleBar
{
    public class ScaleBarEventContext : EventContext
    {
        public ScaleBarEventContext(Application application, Document document, double worldVal, double screenVal)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
            WorldVal = worldVal;
            ScreenVal = screenVal;
        }

        public Document Document { get; private set; }

        public double WorldVal { get; private set; }

        public double ScreenVal { get; private set; }
    }
}
