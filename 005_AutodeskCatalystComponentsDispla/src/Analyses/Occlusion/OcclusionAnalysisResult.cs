/*
 * Holds the result of an occlusion analysis: a bitmap and a lookup from colour to TreeNode. Both
 * are kept as the references passed in and are exposed read-only, next to the requests held by the
 * base class.
 */
using System.Drawing;
namespace Autodesk.Catalyst.Components.Display.Analyses.Occlusion
{
    using Autodesk.Catalyst.Components.Display.Scene.Resolve;
    using System.Collections.Generic;

    public class OcclusionAnalysisResult : AnalysisResult
    {
        private Bitmap mOcclusionMap;
        /// <summary>
        /// The constructor stores the caller's dictionary itself, so later changes to it show
        /// through IdentificationKey.
        /// </summary>
        private Dictionary<Color, TreeNode> mIdentificationKey;

        public OcclusionAnalysisResult(AnalysisRequests requests, Bitmap OcclusionMap, Dictionary<Color, TreeNode> key)
            :base(requests)
        {
            this.mOcclusionMap = OcclusionMap;
            this.mIdentificationKey = key;
        }

        public Dictionary<Color, TreeNode> IdentificationKey
        {
            get { return this.mIdentificationKey; }
        }

        public Bitmap OcclusionMap
        {
            get { return this.mOcclusionMap; }
        }
    }
}
