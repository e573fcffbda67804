// Stand-in for the model layer's events: something happened in a model window (its overlay is drawn).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ModelWindowEventContext : EventContext
    {
        public ModelWindowEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public Document Document { get; set; }
    }
}
