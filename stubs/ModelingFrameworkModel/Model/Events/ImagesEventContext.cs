// Stand-in for the model layer's events: an image (canvas) was added to or removed from a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ImagesEventContext : EventContext
    {
        public ImagesEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public object Sender { get; set; }
        public Document Document { get; set; }
        public object Image { get; set; }
    }
}
