// Stand-in for the modelling framework: a counter holding the last value set; the value may be
// recalculated once an interval has passed since it was set.
using System;

namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterValue : PerformanceCounter
    {
        private long mValue;
        private DateTime mSetTime = DateTime.MinValue;

        public PerformanceCounterValue(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }

        public long Value
        {
            get { return mValue; }
        }

        public void SetValue(long value)
        {
            mValue = value;
            mSetTime = DateTime.UtcNow;
        }

        public void Reset()
        {
            SetValue(0);
        }

        public void Increment()
        {
            SetValue(mValue + 1);
        }

        public void IncrementBy(long amount)
        {
            SetValue(mValue + amount);
        }

        /// <summary>True when the value was set more than the interval (milliseconds) ago.</summary>
        public bool ShouldRecalculateAgain(int interval)
        {
            return (DateTime.UtcNow - mSetTime).TotalMilliseconds >= interval;
        }
    }
}
