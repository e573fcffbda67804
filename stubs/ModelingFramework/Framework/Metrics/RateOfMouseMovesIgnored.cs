// Stand-in for the modelling framework: mouse moves per second that the host's frames ignored.
using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Framework.Metrics
{
    public class RateOfMouseMovesIgnored : PerformanceCounterRate
    {
        private static readonly RateOfMouseMovesIgnored sInstance = new RateOfMouseMovesIgnored();

        public static RateOfMouseMovesIgnored Instance
        {
            get { return sInstance; }
        }

        private RateOfMouseMovesIgnored()
            : base(null, "Rate of mouse moves ignored", "Mouse moves per second the host's frames ignored")
        {
        }
    }
}
