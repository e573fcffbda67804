/*
 * Wraps one Bitmap to pass to Encoder.Encode; the property reads and writes the field directly, so
 * a new frame holds null until Bitmap is set.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Components.Video.Objects
{
    public class EncoderFrame
    {
        #region Fields
        /*===========================================================================*/
        private Bitmap mBitmap;
        /*==========================================================================*/
        #endregion

        public EncoderFrame()
        { }

        /*===========================================================================*/
        #region Property Access
        /*===========================================================================*/
        #region public Bitmap Bitmap
        public Bitmap Bitmap
        {
            get { return mBitmap; }
            // Stores the reference with no check, so later changes to that Bitmap show through
            // this frame.
            set { mBitmap = value; }
        }
        #endregion
        /*==========================================================================*/
        #endregion
    }
}
