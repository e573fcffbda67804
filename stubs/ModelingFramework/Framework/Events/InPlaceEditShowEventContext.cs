// Stand-in for the modelling framework: the in-place text editor is to be shown.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class InPlaceEditShowEventContext : InPlaceEditEventContext
    {
        public InPlaceEditShowEventContext(Application application, Document document)
            : base(application, document)
        {
        }
    }
}
