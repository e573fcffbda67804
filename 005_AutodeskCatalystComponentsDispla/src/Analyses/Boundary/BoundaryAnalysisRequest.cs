/*
 * Builds a boundary analysis request for one depth layer and registers an identification analysis
 * request for the same layer as its dependency.
 */
namespace Autodesk.Catalyst.Components.Display.Analyses.Boundary
{
    using Autodesk.Catalyst.Components.Display.Analyses.Identification;

    public class BoundaryAnalysisRequest : AnalysisRequest
    {
        public BoundaryAnalysisRequest(byte depthLayer) : base(depthLayer)
        {
            IdentificationAnalysisRequest item = new IdentificationAnalysisRequest(depthLayer);
            this.Dependencies.Add(item);
        }
    }
}
