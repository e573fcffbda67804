/*
 * Counts draws through a single shared accumulator. It is created on first use of Instance with
 * the display category and its name and description from the resources.
 */
using Autodesk.Catalyst.Components.Display.Properties;
using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    public class NumberOfDraws : PerformanceCounterAccumulator
    {
        static NumberOfDraws mInstance;
        public static NumberOfDraws Instance
        {
            get
            {
                // Creates the instance on first access. The public constructor can still make
                // other instances.
                if(mInstance == null)
                {
                    mInstance = new NumberOfDraws();
                }
                return mInstance;
            }
        }

        public NumberOfDraws() : base(Category.Instance,
                                      Resources.MetricsCounterNumberOfDrawsName,
                                      Resources.MetricsCounterNumberOfDrawsDescription)
        {
        }
    }
}
