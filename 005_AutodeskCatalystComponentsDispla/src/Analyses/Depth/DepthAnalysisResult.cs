/*
 * Holds the bitmap from a depth analysis along with the requests given to the base result; the
 * bitmap is set once and exposed read-only.
 */
namespace Autodesk.Catalyst.Components.Display.Analyses.Depth
{
    using Renderer;
    using System.Drawing;

    public class DepthAnalysisResult : AnalysisResult
    {
        private Bitmap mDepthMap;

        public DepthAnalysisResult(AnalysisRequests requests, Bitmap bitmap) : base(requests)
        {
            mDepthMap = bitmap;
        }

        public Bitmap DepthMap
        {
            get { return mDepthMap; }
        }
    }
}
