// Stand-in for the framework's overlay controls: a listener asked to show the marking menu of a document's window.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public delegate void MarkingMenuInvokeEventHandler(Document document, Point location, Window sender);
}
