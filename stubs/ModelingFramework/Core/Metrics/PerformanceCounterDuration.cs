// Stand-in for the modelling framework: a counter timing the last operation between Start and Stop.
using System;
using System.Diagnostics;

namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterDuration : PerformanceCounter
    {
        private readonly Stopwatch mStopwatch = new Stopwatch();

        public PerformanceCounterDuration(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }

        public TimeSpan Duration
        {
            get { return mStopwatch.Elapsed; }
        }

        public void Start()
        {
            mStopwatch.Restart();
        }

        public void Stop()
        {
            mStopwatch.Stop();
        }
    }
}
