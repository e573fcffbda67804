using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Analyses.Depth
{
    /// <summary>
    /// Depth Analysis request
    /// </summary>
    public class DepthAnalysisRequest : AnalysisRequest
    {
        /// <summary>
        /// Construct with a specified depth layer.
        /// </summary>
        /// <param name="depthLayer">depth layer</param>
        public DepthAnalysisRequest(byte depthLayer)
            : base(depthLayer)
        {
        }
    }
}
