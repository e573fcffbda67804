/*
 * Declares three abstract bool-returning steps that take a header, a frame and a footer;
 * subclasses supply all of the encoding work.
 */
using System.Text;

namespace Autodesk.Catalyst.Components.Video.Objects
{
    public abstract class Encoder
    {
        #region Public Abstract Methods
        /*===========================================================================*/
        public abstract bool Start(EncoderHeader header);
        /// <summary>
        /// Takes one EncoderFrame per call, which carries a single Bitmap.
        /// </summary>
        public abstract bool Encode(EncoderFrame frame);
        public abstract bool Finish(EncoderFooter footer);
        /*==========================================================================*/
        #endregion
    }
}
