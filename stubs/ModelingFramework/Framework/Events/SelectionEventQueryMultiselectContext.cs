// Stand-in for the modelling framework: asks the listeners how a click adds to the selection.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionEventQueryMultiselectContext : EventContext
    {
        public enum Behavior
        {
            Y,
            N
        }

        public SelectionEventQueryMultiselectContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
            MultiselectBehavior = Behavior.Y;
        }

        public Behavior MultiselectBehavior { get; set; }
    }
}
