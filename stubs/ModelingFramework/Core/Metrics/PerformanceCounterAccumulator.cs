// Stand-in for the modelling framework: a counter that counts events.
namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterAccumulator : PerformanceCounter
    {
        private long mValue;

        public PerformanceCounterAccumulator(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }

        public long Value
        {
            get { return mValue; }
        }

        public void Increment()
        {
            System.Threading.Interlocked.Increment(ref mValue);
        }

        public void IncrementBy(long increment)
        {
            System.Threading.Interlocked.Add(ref mValue, increment);
        }

        public void Reset()
        {
            System.Threading.Interlocked.Exchange(ref mValue, 0);
        }
    }
}
