/*
 * Defines two performance counters, one for texture cache misses and one for hits. Each is
 * registered under the shared Category with a name and description taken from resources. Each also
 * offers a lazily created shared Instance.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Properties;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    public class NumberOfTextureCacheMisses : PerformanceCounterValue
    {
        static NumberOfTextureCacheMisses mInstance;

        public static NumberOfTextureCacheMisses Instance
        {
            get
            {
                // Created on the first read of Instance and returned unchanged after that; the
                // public constructor can still create separate counters.
                if (mInstance == null)
                    mInstance = new NumberOfTextureCacheMisses();
                
                return mInstance;
            }
        }

        public NumberOfTextureCacheMisses()
            : base(Category.Instance,
                   Resources.MetricsCounterNumberOfTextureCacheMissesName,
                   Resources.MetricsCounterNumberOfTextureCacheMissesDescription)
        { }
    }

    public class NumberOfTextureCacheHits : PerformanceCounterValue
    {
        static NumberOfTextureCacheHits mInstance;

        public static NumberOfTextureCacheHits Instance
        {
            get
            {
                // Uses the same lazy creation as the miss counter, kept in its own static field.
                if (mInstance == null)
                    mInstance = new NumberOfTextureCacheHits();

                return mInstance;
            }
        }

        public NumberOfTextureCacheHits()
            : base(Category.Instance,
                   Resources.MetricsCounterNumberOfTextureCacheHitsName,
                   Resources.MetricsCounterNumberOfTextureCacheHitsDescription)
        { }
    }
}
