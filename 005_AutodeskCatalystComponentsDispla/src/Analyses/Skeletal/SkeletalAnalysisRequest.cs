using Autodesk.Catalyst.Components.Display;
using BoundaryAnalysis = Autodesk.Catalyst.Components.Display.Analyses.Boundary;

namespace Autodesk.Catalyst.Components.Display.Analyses.Skeletal
{
    /// <summary>
    /// Requests and describes a skeletal analysis
    /// </summary>
    public class SkeletalAnalysisRequest : AnalysisRequest
    {
        /// <summary>
        /// Constructs a skeletal analysis request
        /// </summary>
        /// <param name="depthLayer">Indicates depth layer, or priority</param>
        public SkeletalAnalysisRequest(byte depthLayer)
            :
            base(depthLayer)
        {
            // The boundary request is built at the same depth layer, so GetFlattenedRequests for
            // that layer finds it.
            var boundaryRequest = new BoundaryAnalysis.BoundaryAnalysisRequest(depthLayer);

            // A dependency listed here is placed before this request when requests are flattened.
            this.Dependencies.Add(boundaryRequest);
        }
    }
}
