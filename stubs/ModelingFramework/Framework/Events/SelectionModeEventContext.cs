// Stand-in for the modelling framework: a change of the selection mode (or of its filters), before or after.
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionModeEventContext
    {
        public SelectionModeEventContext(SelectionModeChangedReason reason, EventContextTiming timing)
        {
            SelectionModeChangedReason = reason;
            Timing = timing;
        }

        public SelectionModeChangedReason SelectionModeChangedReason { get; private set; }

        public EventContextTiming Timing { get; private set; }
    }
}
