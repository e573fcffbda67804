// Stand-in for the modelling framework's model layer: a sheet's camera and the window it is shown in.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Camera
    {
        public ModelWindow Window { get; set; }

        /// <summary>The unit direction the camera looks in (that of the view it drives).</summary>
        public Autodesk.Catalyst.Components.Core.Math.Vector3d Direction
        {
            get { return Window.View.Direction; }
        }

        /// <summary>The world width the camera takes in.</summary>
        public double Width
        {
            get { return Window.View.Width; }
        }

        /// <summary>Fits the view to the model (the stand-in's views draw nothing, so nothing changes).</summary>
        public void Fit()
        {
        }
    }
}
