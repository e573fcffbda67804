namespace Autodesk.Catalyst.Components.Display.Analyses.Boundary
{
    /// <summary>Represents the resulting of an analysis request</summary>
    public class BoundaryAnalysisResult : AnalysisResult
    {
        /// <summary>
        /// Keeps the requests that produced this result through the base class.
        /// </summary>
        public BoundaryAnalysisResult( AnalysisRequests requests )
            : base( requests )
        {
        }
    }
}
