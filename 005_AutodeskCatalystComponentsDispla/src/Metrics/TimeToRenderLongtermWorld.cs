/*
 * Declares a duration performance counter under the shared metrics category, taking its name and
 * description from localized resources. A single lazily created object is reached through
 * Instance.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    public class TimeToRenderLongtermWorld : PerformanceCounterDuration
    {
        public TimeToRenderLongtermWorld()
            : base(
                Category.Instance, 
                Resources.MetricsCounterTimeToRenderLongtermWorld, 
                Resources.MetricsCounterTimeToRenderLongtermWorldSescription)
        {
        }

        private static TimeToRenderLongtermWorld mInstance;
        public static TimeToRenderLongtermWorld Instance
        {
            get
            {
                // Built on the first read of Instance; later reads return the same object.
                if (mInstance == null)
                {
                    mInstance = new TimeToRenderLongtermWorld();
                }

                return mInstance;
            }
        }
    }
}
