// Stand-in for the modelling framework: a rate counter (such as frames per second), timing each
// operation between Start and Stop.
namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public class PerformanceCounterDurationRate : PerformanceCounterDuration
    {
        public PerformanceCounterDurationRate(PerformanceCategory category, string name, string description)
            : base(category, name, description)
        {
        }
    }
}
