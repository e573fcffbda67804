// Stand-in for the modelling framework: the count of mouse moves the host's frames processed.
using Autodesk.Catalyst.Components.Core.Metrics;

namespace Autodesk.Catalyst.Components.Framework.Metrics
{
    public class NumberOfMouseMoves : PerformanceCounterAccumulator
    {
        private static readonly NumberOfMouseMoves sInstance = new NumberOfMouseMoves();

        public static NumberOfMouseMoves Instance
        {
            get { return sInstance; }
        }

        private NumberOfMouseMoves()
            : base(null, "Number of mouse moves", "Mouse moves processed by the host's frames")
        {
        }
    }
}
