// Stand-in for the framework's overlay controls: a listener of the marking-menu permission question.
namespace Autodesk.Catalyst.Components.OverlayControls
{
    public delegate void MarkingMenuQueryContextHandler(MarkingMenuQueryContext context);
}
