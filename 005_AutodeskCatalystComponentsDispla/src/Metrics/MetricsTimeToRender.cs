using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// This counter tracks how much time (averaged over the count of items) we are spending
    /// rendering on the main thread.
    /// </summary>
    public class TimeToRender : PerformanceCounterDuration
    {
        /// <summary> singleton instance </summary>
        private static TimeToRender mInstance;

        /// <summary> access to singleton instance. </summary>
        public  static TimeToRender Instance => mInstance ?? ( mInstance = new TimeToRender() );

        /// <summary> Default Constructor
        /// </summary>
        public TimeToRender()
            : base( Category.Instance, Resources.MetricsCounterTimeRenderingName, Resources.MetricsCounterTimeRenderingDescription )
        { }
    }

    /// <summary>
    /// Performance counter holding the instance count of the fully elaborated scene graph tree,
    /// registered in the same category as TimeToRender.
    /// </summary>
    public class NumberOfInstancesInTree : PerformanceCounterValue
    {
        private static NumberOfInstancesInTree mInstance = null;

        /// <summary>
        /// Lazily created on first access without locking, so two threads touching it first could
        /// each build an instance.
        /// </summary>
        public static NumberOfInstancesInTree Instance => mInstance ?? ( mInstance = new NumberOfInstancesInTree() );

        public static int Interval = 1000;

        public NumberOfInstancesInTree() : base( Category.Instance, "Number Of Instances In Tree", "The Number Of Instances In The Fully Elaborated Scene Graph Tree" )
        {

        }
    }
}
