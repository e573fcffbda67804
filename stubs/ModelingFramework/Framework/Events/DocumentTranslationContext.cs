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

        /// <summary>The options the translation ran with (its operation: open or replace).</summary>
        public Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorOptions Options { get; set; }
    }
}
