// Stand-in for the modelling framework: a listener of drags.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DragEventContextHandler(DragEventContext context);
}
