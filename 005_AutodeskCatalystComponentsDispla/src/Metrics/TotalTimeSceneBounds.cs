using core_metrics = Autodesk.Catalyst.Components.Core.Metrics;
using display_metrics = Autodesk.Catalyst.Components.Display.Metrics;
using disp = Autodesk.Catalyst.Components.Display;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// This performance counter measures the cumulative time over the duration 
    /// of the application to determine scene bounds
    /// </summary>
    public class TotalTimeSceneBounds : core_metrics.PerformanceCounterAccumulatedDuration
    {
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        static TotalTimeSceneBounds mInstance = null;
        public static TotalTimeSceneBounds Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new TotalTimeSceneBounds();
                return mInstance;
            }
        }
        /// <summary>
        /// This performance counter measures the cumulative time to determine scene bounds
        /// </summary>
        public TotalTimeSceneBounds()
            : base(Category.Instance, disp.Properties.Resources.MetricsCounterSceneBoundsTotalName,
                disp.Properties.Resources.MetricsCounterSceneBoundsTotalDesciption)
        { }
    }
}
