// Stand-in for the modelling framework's model layer: what a camera change reports to the objects
// that follow the view.
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class CameraEventContext
    {
    }
}
