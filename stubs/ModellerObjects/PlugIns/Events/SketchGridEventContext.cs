// Stand-in for the modeller's sketch-grid events: a sketch's grid was updated or locked.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class SketchGridEventContext : EventContext
    {
        public SketchGridEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public Document Document { get; set; }
        public SketchGridObject SketchGrid { get; set; }
    }
}
