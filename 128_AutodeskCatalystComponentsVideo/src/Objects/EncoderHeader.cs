/*
 * Holds the settings passed to Encoder.Start: file name, frame size and frame rate. The fields
 * start at 640 by 480 and 24 frames per second, and the properties read and write them without
 * checks.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Components.Video.Objects
{
    public class EncoderHeader
    {
        #region Fields
        /*===========================================================================*/
        private Size mSize = new Size(640,480);
        /// <summary>
        /// The rate is a float, so it can hold fractional values such as 29.97; nothing here
        /// rejects zero or negative rates.
        /// </summary>
        private float mFPS = 24.0f;
        private string mFilename = "";
        /*==========================================================================*/
        #endregion

        public EncoderHeader()
        { }



        /*===========================================================================*/
        #region Property Access
        /*===========================================================================*/
        #region public string Filename
        public string Filename
        {
            get { return mFilename; }
            // Accepts any string, including null, without checking the path.
            set { mFilename = value; }
        }
        #endregion

        #region public Size Size
        public Size Size
        {
            get { return mSize; }
            // Size is a struct, so the header keeps its own copy; width and height are not
            // checked.
            set { mSize = value; }
        }
        #endregion

        #region public float FramesPerSecond
        public float FramesPerSecond
        {
            get { return mFPS; }
            set { mFPS = value; }
        }
        #endregion
        /*==========================================================================*/
        #endregion
    }
}
