// Stand-in for the host's renderer: the image a plain renderer draws into, a bitmap of its size (nothing is
// drawn on it).
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HostRenderImage : RenderImage
    {
        private Bitmap mBitmap;

        public HostRenderImage(Renderer renderer, Bitmap bitmap)
            : base(renderer, bitmap.Width, bitmap.Height)
        {
            mBitmap = bitmap;
        }

        public HostRenderImage(Renderer renderer, Bitmap bitmap, int dpi)
            : base(renderer, bitmap.Width, bitmap.Height, dpi)
        {
            mBitmap = bitmap;
        }

        /// <summary>A copy, so it outlives the image.</summary>
        public override Bitmap ConvertToBitmap()
        {
            return new Bitmap(mBitmap);
        }

        public override void Dispose()
        {
            if (mBitmap != null)
            {
                mBitmap.Dispose();
                mBitmap = null;
            }
        }
    }
}
