// Stand-in for the framework's overlay controls: the question whether a marking menu may show in a
// document at a location of its window; a listener refuses by clearing IsPermitted.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls
{
    public class MarkingMenuQueryContext
    {
        public MarkingMenuQueryContext(Document document, Point displayLocation)
        {
            Document = document;
            DisplayLocation = displayLocation;
            IsPermitted = true;
        }

        public Document Document { get; private set; }

        public Point DisplayLocation { get; private set; }

        public bool IsPermitted { get; set; }
    }
}
