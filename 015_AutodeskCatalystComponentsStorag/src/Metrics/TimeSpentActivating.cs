/*
 * Declares an accumulated-duration counter for activation time, kept as one lazily created shared
 * instance that attaches to the shared Category when constructed.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Storage.Properties;

namespace Autodesk.Catalyst.Components.Storage.Metrics
{
    public class TimeSpentActivating : PerformanceCounterAccumulatedDuration
    {
        static public TimeSpentActivating Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new TimeSpentActivating();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Constructing this counter reads Category.Instance, so it also creates the shared
        /// category if that does not exist yet.
        /// </summary>
        public TimeSpentActivating()
            : base(Category.Instance, Resources.MetricsCounterTimeSpentActivatingName, Resources.MetricsCounterTimeSpentActivatingDescription)
        {
        }

        static private TimeSpentActivating mInstance = null;
    }
}
