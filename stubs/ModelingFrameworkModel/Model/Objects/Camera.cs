// Stand-in for the modelling framework's model layer: a sheet's camera and the window it is shown in.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Camera
    {
        public ModelWindow Window { get; set; }
    }
}
