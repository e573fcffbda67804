/*
 * Skeletal analysis result that passes its requests unchanged to the base result.
 */
namespace Autodesk.Catalyst.Components.Display.Analyses.Skeletal
{
    public class SkeletalAnalysisResult : AnalysisResult
    {
        public SkeletalAnalysisResult(AnalysisRequests requests)
            : base(requests)
        {
        }
    }
}
