/*
 * Keeps a single, lazily created list of nine preset resolutions and hands them out through
 * enumeration. Instance builds the list on first access and returns the same object after that.
 * The presets come out in the order they were added: three square sizes, then four tagged 4:3,
 * then two tagged 16:9, each at 72 PPI. The list is private and nothing here adds to it or removes
 * from it, so the set stays fixed for the life of the process.
 */
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects
{
    public class PredefinedResolutions : IEnumerable<PredefinedResolution>
    {
        #region Singleton

        /// <summary>
        /// The private constructor means Instance is the only way to obtain the collection.
        /// </summary>
        private PredefinedResolutions()
        {
            mPredefinedResolutions = new List<PredefinedResolution>();

            //Square Images
            mPredefinedResolutions.Add(new PredefinedResolution(256, 256, Ratios.Ratio_1_1, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(512, 512, Ratios.Ratio_1_1, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(1024, 1024, Ratios.Ratio_1_1, 72));

            //4:3
            mPredefinedResolutions.Add(new PredefinedResolution(640, 480, Ratios.Ratio_4_3, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(800, 600, Ratios.Ratio_4_3, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(1024, 768, Ratios.Ratio_4_3, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(1280, 1024, Ratios.Ratio_4_3, 72));

            //16:9
            mPredefinedResolutions.Add(new PredefinedResolution(1280, 720, Ratios.Ratio_16_9, 72));
            mPredefinedResolutions.Add(new PredefinedResolution(1920, 1080, Ratios.Ratio_16_9, 72));
        }
        #endregion

        #region Data Members
        public static PredefinedResolutions Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new PredefinedResolutions();
                }

                return mInstance;
            }
        }

        /// <summary>
        /// Returns the list's own enumerator, so callers see the presets in the order they were
        /// added.
        /// </summary>
        public IEnumerator<PredefinedResolution> GetEnumerator()
        {
            return mPredefinedResolutions.GetEnumerator();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The non-generic form forwards to the generic one, so both kinds of enumeration yield the
        /// same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion



        #region Private Members

        private static PredefinedResolutions mInstance;
        private List<PredefinedResolution> mPredefinedResolutions;
        #endregion
    }
}
