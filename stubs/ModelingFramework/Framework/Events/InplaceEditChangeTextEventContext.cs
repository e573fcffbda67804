// Stand-in for the modelling framework: the in-place text editor's text is to change.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class InplaceEditChangeTextEventContext : InPlaceEditEventContext
    {
        public InplaceEditChangeTextEventContext(Application application, Document document, string text)
            : base(application, document)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
