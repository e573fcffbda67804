using System;

using Autodesk.Catalyst.Components.Interfaces.Autocam;

using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    /// <summary>
    /// Base class for RenderImage.
    /// </summary>

    public abstract class RenderImage : IFilterOperand, IRenderImage, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never null, so Evaluate can compare against it by
        /// reference.
        /// </summary>
        private Renderer mRenderer;
        private int miWidth;
        private int miHeight;

        public static readonly int gDefaultDPI = 72;
        public static readonly int gPointPerInch = 72;
        public static readonly int gMaxLowResolutionSize = 2048;

        /// <summary>
        /// Stays at 72 unless the dpi constructor supplies another value; SetResolution reads it.
        /// </summary>
        private int miDPI = gDefaultDPI;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public RenderImage(Renderer renderer, int w, int h)
        {
            if (renderer == null)
            {
                throw new System.ArgumentNullException();
            }

            // Zero or negative sizes are rejected before any field is assigned, so a thrown
            // constructor leaves no partial state.
            if (w <= 0 || h <= 0)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            mRenderer = renderer;
            miWidth = w;
            miHeight = h;
        }

        #region deprecated
        /// <summary>
        /// Same checks as the other constructor, but dpi is stored without any range check.
        /// </summary>
        public RenderImage(Renderer renderer, int w, int h, int dpi)
        {
            if (renderer == null)
            {
                throw new System.ArgumentNullException();
            }

            if (w <= 0 || h <= 0)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            mRenderer = renderer;
            miWidth = w;
            miHeight = h;
            miDPI = dpi;
        }
        #endregion deprecated

        public Renderer Renderer
        {
            get { return mRenderer; }
        }

        #region IRenderImage Members

        public int Width
        {
            get
            {
                return miWidth;
            }
        }

        public int Height
        {
            get
            {
                return miHeight;
            }
        }

        public int DPI
        {
            get
            {
                return miDPI;
            }
        }

        /// <summary>
        /// Writes nothing and raises no error when ConvertToBitmap returns null; the file format
        /// follows what Bitmap.Save picks for the name.
        /// </summary>
        public virtual void Save(string filename)
        {
            Bitmap image = ConvertToBitmap();
            if (image != null)
            {
                image.Save(filename);
            }
        }

        #endregion

        #region IFilterOperand Members

        /// <summary>
        /// The image is its own result, but only for the renderer that made it; any other renderer,
        /// null included, throws.
        /// </summary>
        public virtual RenderImage Evaluate(Renderer renderer)
        {
            if (renderer != this.Renderer)
            {
                throw new System.ArgumentException();
            }

            return this;
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Does nothing for a null bitmap; otherwise stamps DPI onto it, so at the default 72 it
        /// writes 72.1 for both axes.
        /// </summary>
        public void SetResolution(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                // Note: GetResolution() returns the xres and yres variables as floats, but
                // then we're setting them with the incoming integer dpi variable back into
                // floats, so this does lose precision. In all current cases this shouldn't
                // really matter since we're only dealing with 72 dpi images, so the xres 
                // and yres values will really be 72f and 72f. The extra 0.1f below is added
                // as a fudge factor, allowing us to print out the latest Product Design Document
                // image. It is a loose workaround until the Designers create an image that
                // is less dependent on the dpi setting.
                const float fudge = 0.1f;
                bitmap.SetResolution(DPI + fudge, DPI + fudge);
            }
        }


        /// <summary>
        /// Callers may get null here, and Save relies on that.
        /// </summary>
        public abstract Bitmap ConvertToBitmap();
        public abstract void Dispose();

        #endregion

        #region IFilterOperand Members

        /// <summary>
        /// Plain stored flag; nothing in this class reads it.
        /// </summary>
        public bool AcceptRealistic
        {
            get;
            set;
        }

        #endregion
    }
}
