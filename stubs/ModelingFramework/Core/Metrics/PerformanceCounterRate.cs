// Stand-in for the modelling framework: a counter of events per second since the first tick.
using System.Diagnostics;

namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterRate : PerformanceCounter
    {
        private readonly Stopwatch mWatch = new Stopwatch();
        private long mTicks;

        public PerformanceCounterRate(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }

        public long Ticks
        {
            get { return mTicks; }
        }

        public double Rate
        {
            get { return mWatch.Elapsed.TotalSeconds > 0 ? mTicks / mWatch.Elapsed.TotalSeconds : 0; }
        }

        public void Tick()
        {
            mWatch.Start();
            System.Threading.Interlocked.Increment(ref mTicks);
        }
    }
}
