/*
 * A performance counter in the shared metrics Category, named and described by resource strings
 * and reached through a lazily created Instance.
 */
namespace Autodesk.Catalyst.Components.Body.Metrics
{
    using Autodesk.Catalyst.Components.Core.Metrics;
    using Autodesk.Catalyst.Components.Body.Properties;

    public class NumberOfMeshesCoalesced : PerformanceCounterValue
    {
        #region Private Data
        /// <summary>
        /// Public, so callers can read or replace it without going through the Instance getter.
        /// </summary>
        public static NumberOfMeshesCoalesced mInstance = null;
        #endregion
        
        #region Public Methods
        public static NumberOfMeshesCoalesced Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new NumberOfMeshesCoalesced();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Public, so other counters can be built besides the one Instance creates on first access.
        /// </summary>
        public NumberOfMeshesCoalesced()
            : base(
                Category.Instance,
                Resources.MetricsCounterNumberOfMeshesCoalescedName,
                Resources.MetricsCounterNumberOfMeshesCoalescedDescription)
        {
        }
        #endregion
    }
}
