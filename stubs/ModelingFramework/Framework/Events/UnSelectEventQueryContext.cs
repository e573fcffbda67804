// Stand-in for the modelling framework: asks the listeners whether a selection may be taken away.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class UnSelectEventQueryContext : SelectionEventQueryContext
    {
        public UnSelectEventQueryContext(Application application, Document document, Selection selection)
            : base(application, document, selection)
        {
        }
    }
}
