using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// Class for resetting a metrics PerformanceCounter 1x per single
    /// or complete group of frame renders.
    /// </summary>
    public class PerformanceCounterFrameAccumulator :
        PerformanceCounterAccumulator
    {
        /// <summary>
        /// The frame total is kept apart from the base counter, so readers see only committed
        /// totals.
        /// </summary>
        protected PerformanceCounterFrameAccumulator(
            Core.Metrics.PerformanceCategory cat,
            string name,
            string desc)
            : base(cat, name, desc)
        {
            // No frames have been counted yet.
            nFrameCount = 0;
        }

        public void Reset()
        {
            // set 0 to be resumed by next call to Increment.
            nFrameCount = 0;
        }

        public void Increment()
        {
            nFrameCount++;
        }

        public void IncrementBy(long increment)
        {
            nFrameCount += increment;
        }

        /// <summary>
        /// The base counter is cleared first so that it holds exactly this total rather than adding
        /// to earlier commits; the local total is kept, so calling Reset is up to the caller.
        /// </summary>
        public void CommitCount()
        {
            // Resets all the counting back to default
            base.Reset();

            base.IncrementBy(nFrameCount);
        }

        #region Private Members
        private long nFrameCount;
        #endregion
    }

    /// <summary>
    /// Counts the number of spheres which are determined to be necessary
    /// to check culling.
    /// </summary>
    /// <remarks>
    /// This class is singleton-based.
    /// The first time it is referenced, the underlying PerformanceCounter
    /// is setup using the passed-in arguments.  From that point, the
    /// underlying counter values are updated at the beginning and end
    /// of each scene render call.
    /// </remarks>
    public class NumberOfBoundsEvaluated
        : PerformanceCounterFrameAccumulator
    {
        /// <summary>
        /// The lazy creation has no locking, so two threads touching it first may each create an
        /// instance.
        /// </summary>
        private static NumberOfBoundsEvaluated mInstance;

        public static NumberOfBoundsEvaluated Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new NumberOfBoundsEvaluated();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// The public constructor allows further instances besides the one given by Instance.
        /// </summary>
        public NumberOfBoundsEvaluated()
            : base(
                Category.Instance,
                Autodesk.Catalyst.Components.Display.Properties.Resources.MetricsCounterNumberOfBoundsEvaluatedName,
                Autodesk.Catalyst.Components.Display.Properties.Resources.MetricsCounterNumberOfBoundsEvaluatedDescription
            )
        {
        }
    }
}
