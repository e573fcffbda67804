// Stand-in for the modelling framework's model layer: a model window and the display renderer that
// draws it (the host's plain renderer unless a host sets another). It maps between the world and its
// pixels through the view of the scene of the sheet it shows.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class ModelWindow : Autodesk.Catalyst.Components.Framework.Objects.Window
    {
        private Autodesk.Catalyst.Components.Display.Renderer.Renderer mRenderer;

        /// <summary>The window's renderer: the host's renderer for the window, made on first use.</summary>
        public Autodesk.Catalyst.Components.Display.Renderer.Renderer Renderer
        {
            get { return mRenderer ?? (mRenderer = new Autodesk.Catalyst.Components.Framework.Objects.HostRenderer(this)); }
            set { mRenderer = value; }
        }

        /// <summary>The model document shown in the window.</summary>
        public ModelDocument ModelDocument { get; set; }

        /// <summary>The view of the scene of the sheet the window shows.</summary>
        internal Autodesk.Catalyst.Components.Display.Common.View View
        {
            get { return (ModelDocument ?? Document as ModelDocument).ActiveModelSheet.Scene.View; }
        }

        /// <summary>Draws a sheet seen from a view into an image of the renderer (the host's renderer does the
        /// drawing; the stand-in has none, so the image stays as it was made).</summary>
        public void DrawImage(Autodesk.Catalyst.Components.Display.Common.View view, ModelSheet sheet, bool flag,
            Autodesk.Catalyst.Components.Display.Renderer.RenderImage image)
        {
        }

        /// <summary>The window point (pixels) the world point is seen at.</summary>
        public Point2d WorldToDevice(Point3d worldPoint)
        {
            return View.WorldToWindow(worldPoint);
        }

        /// <summary>The world point seen at the window point (pixels), on the view's target plane.</summary>
        public Point3d DeviceToWorld(Point2d devicePoint)
        {
            return View.WindowToWorld(devicePoint);
        }

        /// <summary>The pick ray through the window point, its radius given in pixels.</summary>
        public Ray3d GetRayFromDevice(Point2d devicePoint, double radius)
        {
            return View.GetPickRay((int)devicePoint.x, (int)devicePoint.y, radius);
        }

        /// <summary>
        /// The pick ray from the eye through the world point, its radius given in pixels; its direction is zero
        /// where the point is the eye itself.
        /// </summary>
        public Ray3d GetRayFromWorld(Point3d worldPoint, double radius)
        {
            Autodesk.Catalyst.Components.Display.Common.View view = View;
            double pixelSize = view.Width / view.Dimensions.Width;
            if (view.Projection == Autodesk.Catalyst.Components.Display.Common.View.ProjectionMode.Perspective)
            {
                return new Ray3d(view.Position, (worldPoint - view.Position).normal(), radius * pixelSize / view.Target.distanceTo(view.Position), true);
            }
            Vector3d direction = view.Direction;
            return new Ray3d(worldPoint - direction * direction.dotProduct(worldPoint - view.Position), direction, radius * pixelSize, false);
        }

        /// <summary>The world size of a size in pixels, at the distance from the eye.</summary>
        public double GetDeviceSizeForWorldSize(double deviceSize, double distance)
        {
            return deviceSize * View.GetPixelSize(distance);
        }

        /// <summary>Draws the window as the host does: the scene of the 3-D sheet it shows (the sheet's model placed in
        /// it when first drawn) is resolved into the display list its renderer draws, the model window's overlay event is
        /// raised for what draws over the scene, then the heads-up displays.</summary>
        public override void Draw()
        {
            ModelSheet3D sheet = (ModelDocument ?? Document as ModelDocument).ActiveModelSheet as ModelSheet3D;
            if (sheet != null && sheet.Scene != null && sheet.Model != null)
            {
                if (sheet.Model.ComponentInstance.GraphicsCache == null)
                    Graphics.ComponentGraphicsFactory.Instance.AttachChild(sheet.Scene.TopNode, sheet.Model.ComponentInstance);
                Renderer.Render(sheet.Scene.CompileDisplay());
                Autodesk.Catalyst.Components.Model.Events.ModelWindowEvents events = Application.EventManager["Catalyst-Events-ModelWindow"] as Autodesk.Catalyst.Components.Model.Events.ModelWindowEvents;
                if (events != null)
                    events.FireDrawOverlay(new Autodesk.Catalyst.Components.Model.Events.ModelWindowEventContext(Application) { Document = ModelDocument ?? Document });
            }
            base.Draw();
        }

        /// <summary>Heads-up displays draw their display lists into the model window's scene.</summary>
        protected override Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayDrawContext CreateHeadsUpDisplayDrawContext()
        {
            return new ModelHeadsUpDisplayDrawContext(this);
        }
    }
}
