// Stand-in for the modelling framework: a named group of performance counters.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public abstract class PerformanceCategory
    {
        private readonly List<PerformanceCounter> mCounters = new List<PerformanceCounter>();

        protected PerformanceCategory(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public IList<PerformanceCounter> Counters
        {
            get { return mCounters; }
        }

        public abstract void PopulateCounters();

        public void Add(PerformanceCounter counter)
        {
            mCounters.Add(counter);
        }
    }
}
