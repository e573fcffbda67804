// Stand-in for the modelling framework: a file was translated (imported) into documents.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class DocumentTranslationContext : EventContext
    {
        public DocumentTranslationContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }

        public System.Collections.Generic.List<object> Documents { get; set; }
    }
}
