/*
 * Defines the performance category that groups the storage counters, exposed as one lazily created
 * shared instance whose PopulateCounters registers six counters.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Storage.Properties;

namespace Autodesk.Catalyst.Components.Storage.Metrics
{
    public class Category : PerformanceCategory
    {
        /// <summary>
        /// The first read builds the category, and later reads return that same object. The shown
        /// counters pass it to their base constructors, so they all attach to one category.
        /// </summary>
        static public Category Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new Category();
                }
                return mInstance;
            }
        }

        public Category()
            : base(Resources.MetricsCategoryName, Resources.MetricsCategoryDescription)
        {
        }

        /// <summary>
        /// Each counter is added through its own shared Instance, so every counter object appears
        /// only once.
        /// </summary>
        public override void PopulateCounters()
        {
            Add(NumberOfActivations.Instance);
            Add(NumberOfHandlesBound.Instance);
            Add(NumberOfHandlesLoaded.Instance);
            Add(NumberOfZombies.Instance);
            Add(TimeSpentActivating.Instance);
            Add(TimeSpentEncoding.Instance);
        }

        static private Category mInstance = null;
    }
}
