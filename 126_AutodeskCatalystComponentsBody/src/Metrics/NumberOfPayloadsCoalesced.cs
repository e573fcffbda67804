/*
 * Defines a performance counter for coalesced payloads. It is registered under the shared metrics
 * Category, takes its name and description from resources, and is reached through a lazily created
 * shared instance.
 */
using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Body.Metrics
{
    public class NumberOfPayloadsCoalesced : PerformanceCounterValue
    {
        private static NumberOfPayloadsCoalesced mInstance = null;
        public static NumberOfPayloadsCoalesced Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new NumberOfPayloadsCoalesced();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// The constructor is public, so counters other than Instance can still be created.
        /// </summary>
        public NumberOfPayloadsCoalesced()
            : base(Category.Instance, Properties.Resources.MetricsCounterNumberOfPayloadsCoalescedName, Properties.Resources.MetricsCounterNumberOfPayloadsCoalescedDescription)
        {
        }
    }
}
