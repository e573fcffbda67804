/*
 * Declares an accumulated-duration counter for encoding time, kept as one lazily created shared
 * instance bound to the shared Category.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Storage.Properties;

namespace Autodesk.Catalyst.Components.Storage.Metrics
{
    public class TimeSpentEncoding : PerformanceCounterAccumulatedDuration
    {
        static public TimeSpentEncoding Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new TimeSpentEncoding();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Reading Category.Instance here creates the shared category on demand, so the counter
        /// never starts without one.
        /// </summary>
        public TimeSpentEncoding()
            : base(Category.Instance, Resources.MetricsCounterTimeSpentEncodingName, Resources.MetricsCounterTimeSpentEncodingDescription)
        {
        }

        static private TimeSpentEncoding mInstance = null;
    }
}
