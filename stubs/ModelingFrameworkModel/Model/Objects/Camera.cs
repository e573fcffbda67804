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
            set { Window.View.Width = value; }
        }

        /// <summary>Fits the view to the model (the stand-in's views draw nothing, so nothing changes).</summary>
        public void Fit()
        {
        }

        /// <summary>Starts a change the camera moves to smoothly (until EndTransition); the stand-in's views draw nothing, so it moves at once.</summary>
        public void BeginTransition()
        {
        }

        public void EndTransition()
        {
        }
    
        public Autodesk.Catalyst.Components.Core.Math.Point3d Position
        {
            get { return Window.View.Position; }
            set { Window.View.Position = value; }
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d Target
        {
            get { return Window.View.Target; }
            set { Window.View.Target = value; }
        }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d Up
        {
            get { return Window.View.Up; }
            set { Window.View.Up = value; }
        }

        /// <summary>The view's right-hand direction (direction x up).</summary>
        public Autodesk.Catalyst.Components.Core.Math.Vector3d Right
        {
            get { return Window.View.Direction.crossProduct(Window.View.Up).normal(); }
        }

        public double Height
        {
            get { return Window.View.Height; }
            set { Window.View.Height = value; }
        }

        public double Near
        {
            get { return Window.View.NearClip; }
            set { Window.View.NearClip = value; }
        }

        public double Far
        {
            get { return Window.View.FarClip; }
            set { Window.View.FarClip = value; }
        }
    
        /// <summary>Sets a view to look as the camera looks.</summary>
        public void ToView(Autodesk.Catalyst.Components.Display.Common.View view)
        {
            view.Position = Position;
            view.Target = Target;
            view.Up = Up;
        }
    }
}
