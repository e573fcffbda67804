// Stand-in for the modelling framework: a listener of the ends of drags.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DragEventEndContextHandler(DragEventEndContext context);
}
