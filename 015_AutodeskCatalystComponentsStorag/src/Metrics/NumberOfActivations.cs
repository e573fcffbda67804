/*
 * A performance counter accumulator for the number of activations, registered under the storage
 * metrics category with a name and description read from resources.
 */
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Storage.Properties;

namespace Autodesk.Catalyst.Components.Storage.Metrics
{
    public class NumberOfActivations : PerformanceCounterAccumulator
    {
        #region Static Members

        private static NumberOfActivations mInstance;

        /// <summary>
        /// Built on the first read and reused afterwards. The public constructor can still create
        /// further, separate instances.
        /// </summary>
        public static NumberOfActivations Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new NumberOfActivations();
                }

                return (mInstance);
            }
        }

        #endregion

        public NumberOfActivations() :
            base(Category.Instance,
                Resources.MetricsCounterNumberOfActivationsName,
                Resources.MetricsCounterNumberOfActivationsDescription)
        {
        }
    }
}
