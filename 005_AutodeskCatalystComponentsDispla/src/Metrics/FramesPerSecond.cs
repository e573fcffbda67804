/*
 * Counts frames per second as a duration-rate counter in the shared metrics category, with its
 * name and description taken from the resources. One instance is created on the first access to
 * Instance and returned from then on. Renderer starts it in BeginFrame and stops it in EndFrame
 * while performance monitoring is active.
 */
using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// Frames Per Second performance counter
    /// </summary>
    public class FramesPerSecond : PerformanceCounterDurationRate
    {        
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FramesPerSecond()
            : base(Category.Instance, Properties.Resources.MetricsCounterFramesPerSecondName, Properties.Resources.MetricsCounterFramesPerSecondDescription)
        {
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static FramesPerSecond Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new FramesPerSecond();
                }
                return mInstance;
            }
        }

        private static FramesPerSecond mInstance = null;

        #endregion
    }
}
