// Stand-in for the host's renderer: a plain display renderer (005's Renderer) for one window; it draws
// nothing. Its images are blank bitmaps of the size asked for, and it measures text as the text does.
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HostRenderer : Renderer
    {
        public HostRenderer(IWindow window)
            : base(window as IRenderTarget)
        {
            Window = window;
        }

        /// <summary>The window the renderer is for.</summary>
        public IWindow Window { get; private set; }

        public override bool Interactive
        {
            get { return false; }
        }

        public override void Render(DisplayList list) { }
        public override void ImmediateRender(DisplayList list) { }
        public override void Render(Rectangle rect, Color color) { }
        public override void Render(PassThroughFilter filter, RenderImage output) { }
        public override void Render(MonochromeFilter filter, RenderImage output) { }
        public override void Render(CompositeMaskFilter filter, RenderImage output) { }

        public override RenderImage CreateRenderImage(int w, int h)
        {
            return new HostRenderImage(this, new Bitmap(w, h));
        }

        public override RenderImage CreateRenderImage(int w, int h, int dpi)
        {
            return new HostRenderImage(this, new Bitmap(w, h), dpi);
        }

        public override RenderImage CreateRenderImage(Bitmap bitmap)
        {
            return new HostRenderImage(this, new Bitmap(bitmap));
        }

        public override void AntiAlias(bool antiAlias)
        {
            mbAntiAliasEnable = antiAlias;
        }

        public override Scalable2DGenerator Scalable2DGenerator
        {
            get { return mScalable2DGenerator; }
        }

        /// <summary>The text's own measure (typeface and size in pixels), placed at the origin.</summary>
        public override Rectangle ComputeSize(Text text, bool bIsPointsUnit)
        {
            return new Rectangle(Point.Empty, text.ComputeSize());
        }
    }
}
