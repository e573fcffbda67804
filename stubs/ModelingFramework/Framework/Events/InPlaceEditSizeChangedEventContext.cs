// Stand-in for the modelling framework: the frame around the in-place text editor changed size.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class InPlaceEditSizeChangedEventContext : InPlaceEditEventContext
    {
        public InPlaceEditSizeChangedEventContext(Application application, Document document)
            : base(application, document)
        {
        }

        public int X { get; set; }

        public int Y { get; set; }
    }
}
