// Stand-in for the modelling framework: a named performance counter of a category.
namespace Autodesk.Catalyst.Components.Core.Metrics
{
    public abstract class PerformanceCounter
    {
        protected PerformanceCounter(PerformanceCategory category, string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }
}
