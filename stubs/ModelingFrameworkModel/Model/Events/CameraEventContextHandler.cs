// Stand-in for the modelling framework's model layer: a listener of the camera events.
namespace Autodesk.Catalyst.Components.Model.Events
{
    public delegate void CameraEventContextHandler(CameraEventContext context);
}
