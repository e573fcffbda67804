using Autodesk.Catalyst.Components.Display.Shaders;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// A performance counter that records evaluations of each <see cref="Autodesk.Catalyst.Components.Display.Attributes.AttributeClassifications"/>. 
    /// </summary>
    public class NumberOfAttributesEvaluated : PerformanceCounterFrameAccumulator
    {
        private static NumberOfAttributesEvaluated mInstance;

        /// <summary>
        /// Gets the global instance for the performance counter.
        /// </summary>
        public static NumberOfAttributesEvaluated Instance
        {
            // Creation is lazy and has no lock, so concurrent first access may create more than
            // one instance.
            get
            {
                if (null == mInstance)
                {
                    mInstance = new NumberOfAttributesEvaluated();
                }
                return mInstance;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public NumberOfAttributesEvaluated()
            : base(Category.Instance, Properties.Resources.MetricsCounterNumberOfAttributesEvaluatedName, 
            Properties.Resources.MetricsCounterNumberOfAttributesEvaluatedDescription)
        {
        }
    }
}
