using disp = Autodesk.Catalyst.Components.Display;
using core_metrics = Autodesk.Catalyst.Components.Core.Metrics;
using system_metrics = System.Diagnostics;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// This performance counter measures the number of world geometry nodes
    /// </summary>
    public class NumberOfNodesInWorld : core_metrics.PerformanceCounterValue
    {
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        private static NumberOfNodesInWorld mInstance = null;
        public static int Interval = 1000;
        public static NumberOfNodesInWorld Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new NumberOfNodesInWorld();
                }
                return mInstance;
            }
        }
        /// <summary>
        /// This performance counter measures the number of world geometry nodes
        /// </summary>
        public NumberOfNodesInWorld() :
            base(Category.Instance, "Number Of Nodes In World", 
            "The Number Of Nodes in Long Term and Dynamic Worlds")
        {
        }
    }
}
