// Stand-in for the model layer's events: an image listener.
namespace Autodesk.Catalyst.Components.Model.Events
{
    public delegate void ImagesEventContextHandler(ImagesEventContext context);
}
