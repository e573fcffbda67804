/*
 * Times how long building a display list takes, as a duration performance counter filed under the
 * shared metrics category with a resource-supplied name and description. Callers can share one
 * counter through the static instance.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    public class TimeToBuildDisplayList : PerformanceCounterDuration
    {
        #region static fields

        private static TimeToBuildDisplayList mInstance;

        #endregion

        #region Properties

        public static TimeToBuildDisplayList Instance
        {
            // Created on first read, then reused; the public constructor still lets callers make
            // separate counters.
            get { return mInstance ?? (mInstance = new TimeToBuildDisplayList()); }
        }

        #endregion

        #region Constructors

        public TimeToBuildDisplayList() : base(
                Category.Instance,
                Resources.MetricsCounterTimeBuildingDisplayListName,
                Resources.MetricsCounterTimeBuildingDisplayListDescription) { }

        #endregion
    }
}
