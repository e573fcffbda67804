// Stand-in for the modelling framework: a counter that adds up the time spent between Start and Stop.
using System;
using System.Diagnostics;

namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterAccumulatedDuration : PerformanceCounter
    {
        private readonly Stopwatch mStopwatch = new Stopwatch();

        public PerformanceCounterAccumulatedDuration(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }

        public TimeSpan Duration
        {
            get { return mStopwatch.Elapsed; }
        }

        public void Start()
        {
            mStopwatch.Start();
        }

        public void Stop()
        {
            mStopwatch.Stop();
        }
    }
}
