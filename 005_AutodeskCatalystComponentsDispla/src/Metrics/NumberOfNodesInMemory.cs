using System;

using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Metrics
{
    /// <summary>
    /// Performance counter for the number of nodes held in memory.
    /// </summary>
    public class NumberOfNodesInMemory : PerformanceCounterValue
    {
        private static NumberOfNodesInMemory mInstance = null;
        /// <summary>
        /// The static instance of this object.
        /// </summary>
        public static NumberOfNodesInMemory Instance
        {
            get 
            {
                // Lazy singleton with no locking; concurrent first access can create two
                // instances. The public constructor also allows more than one.
                if (mInstance == null)
                {
                    mInstance = new NumberOfNodesInMemory();
                }
                return mInstance; 
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public NumberOfNodesInMemory() : base(
            Category.Instance,
            "Number Of Nodes In Memory",
            "The Number Of Nodes in Long Term and Dynamic Memorys")
        {}

    }
}
