/*
 * Describes one preset image size as a width, a height, a ratio tag and a pixels-per-inch value,
 * and formats it for display through a shared table of ratio labels. The static constructor fills
 * that table before any instance is built, so ToString always finds a label for each of the four
 * Ratios values.
 */
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public enum Ratios
    {
        Ratio_1_1,
        Ratio_4_3,
        Ratio_16_9,
        Ratio_Other,
    }

    public class PredefinedResolution
    {
        #region Constructor
        /// <summary>
        /// The ratio is supplied by the caller and is not computed from width and height.
        /// </summary>
        public PredefinedResolution(int width, int height, Ratios ratio, int PPI)
        {
            mWidth = width;
            mHeight = height;
            mRatio = ratio;
            mPPI = PPI;
        }
        #endregion

        #region Data Members
        public int Width     { get { return mWidth;  } }
        public int Height    { get { return mHeight; } }
        public Ratios Ratio  { get { return mRatio;  } }
        public int PPI       { get { return mPPI;    } }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// For 1920, 1080 and Ratio_16_9 this gives "1920 x 1080 (16:9)"; the PPI is not shown.
        /// </summary>
        public override string ToString()
        {
            return mWidth.ToString() + " x " + mHeight.ToString() + " " + RatiosForDisplay[mRatio];
        }

        #endregion

        #region Private Members
        private int         mWidth;
        private int         mHeight;
        private int         mPPI;
        private Ratios      mRatio       = Ratios.Ratio_Other;

        /// <summary>
        /// Public and writable, so a key removed here would make ToString throw for that ratio.
        /// </summary>
        public static Dictionary<Ratios, string>  RatiosForDisplay;

        #endregion

        #region Statics

        static PredefinedResolution()
        {
            if(RatiosForDisplay == null)
            {
                RatiosForDisplay = new Dictionary<Ratios, string>();
                RatiosForDisplay.Add(Ratios.Ratio_1_1, "(1:1)");
                RatiosForDisplay.Add(Ratios.Ratio_4_3, "(4:3)");
                RatiosForDisplay.Add(Ratios.Ratio_16_9, "(16:9)");
                RatiosForDisplay.Add(Ratios.Ratio_Other, "(Unknown Ratio)");
            }
        }

        #endregion
    }
}
