// Stand-in for the modelling framework: asks the listeners which adorner shows an object highlighted
// or selected; the first listener to answer sets Adorner.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectionEventQueryAdornerContext : EventContext
    {
        public SelectionEventQueryAdornerContext(Application application, object sender, PathedObject adornedObject)
            : base(application, EventContextTiming.Immediate)
        {
            Sender = sender;
            AdornedObject = adornedObject;
        }

        public object Sender { get; private set; }

        public PathedObject AdornedObject { get; private set; }

        public Adorner Adorner { get; set; }
    }
}
