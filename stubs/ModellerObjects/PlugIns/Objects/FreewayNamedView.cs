// Stand-in for the modeller's object model: FreewayNamedView.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayNamedView
    {
        private readonly System.Collections.Generic.List<Freeway3DADimension> mVisibleDimensions = new System.Collections.Generic.List<Freeway3DADimension>();

        /// <summary>The 3-D dimensions the view shows.</summary>
        public System.Collections.Generic.List<Freeway3DADimension> VisibleDimensions
        {
            get { return mVisibleDimensions; }
        }

        public FreewayNamedView()
        {
        }

        /// <summary>A named view of that name, seen as the camera says (the flag is kept by nothing here).</summary>
        public FreewayNamedView(FreewayDocument document, NamedViewCamera camera, string name, bool flag)
        {
            NamedViewName = name;
            Autodesk.Catalyst.Components.Model.Objects.ModelSheet sheet = document.ActiveModelSheet;
            if (camera == NamedViewCamera.NamedViewCamera_View && sheet != null && sheet.ActiveCamera != null && sheet.Scene != null)
            {
                Autodesk.Catalyst.Components.Model.Objects.Camera current = sheet.ActiveCamera;
                Target = current.Target;
                Position = current.Position;
                Up = current.Up;
                Height = current.Height;
                Width = current.Width;
                NearClip = current.Near;
                FarClip = current.Far;
            }
        }

        public string NamedViewName { get; set; }

        private readonly System.Collections.Generic.List<FreewayAnnotationPlane> mAnnotationPlanes = new System.Collections.Generic.List<FreewayAnnotationPlane>();

        /// <summary>The annotation planes shown in the view.</summary>
        public System.Collections.Generic.List<FreewayAnnotationPlane> AnnotationPlaneList
        {
            get { return mAnnotationPlanes; }
        }

        /// <summary>The annotation planes that face the view (here: those it lists).</summary>
        public System.Collections.Generic.List<FreewayAnnotationPlane> GetAnnotationPlanes()
        {
            return new System.Collections.Generic.List<FreewayAnnotationPlane>(mAnnotationPlanes);
        }

        public void AddAnnotationPlane(FreewayAnnotationPlane plane)
        {
            if (!mAnnotationPlanes.Contains(plane))
                mAnnotationPlanes.Add(plane);
        }

        /// <summary>Whether the name is one of the standard views' (front, back, top, bottom, left, right).</summary>
        public bool IsStandardNamedViewName()
        {
            return System.Array.IndexOf(new[] { "Front", "Back", "Top", "Bottom", "Left", "Right" }, NamedViewName) >= 0;
        }

        /// <summary>The view's picture in galleries (blank placeholder: the picture is the renderer's).</summary>
        public System.Drawing.Bitmap Thumbnail
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d Target { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Point3d Position { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d Up { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public double NearClip { get; set; }

        public double FarClip { get; set; }

        /// <summary>Takes the other view's name, camera and shown dimensions.</summary>
        public void CopyFrom(FreewayNamedView view)
        {
            NamedViewName = view.NamedViewName;
            Target = view.Target;
            Position = view.Position;
            Up = view.Up;
            Height = view.Height;
            Width = view.Width;
            NearClip = view.NearClip;
            FarClip = view.FarClip;
            mVisibleDimensions.Clear();
            mVisibleDimensions.AddRange(view.VisibleDimensions);
        }

        /// <summary>Shows the view's dimensions and hides the others in the window: the stand-in's windows draw nothing.</summary>
        public void SetNamedViewDimensionsVisibility()
        {
        }
    }
}
