using core_metrics = Autodesk.Catalyst.Components.Core.Metrics;
using display_metrics = Autodesk.Catalyst.Components.Display.Metrics;
using disp = Autodesk.Catalyst.Components.Display;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// This performance counter measures the duration of a single pick.
    /// </summary>
    public class TimeToPick : core_metrics.PerformanceCounterDuration
    {
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        static TimeToPick mInstance = null;
        public static TimeToPick Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new TimeToPick();
                return mInstance;
            }
        }
        /// <summary>
        /// This performance counter measures the duration of a single pick.
        /// </summary>
        public TimeToPick()
            : base(Category.Instance, disp.Properties.Resources.MetricsCounterTimeToPickName,
            disp.Properties.Resources.MetricsCounterTimeToPickDescription)
        {
        }
    }
}
