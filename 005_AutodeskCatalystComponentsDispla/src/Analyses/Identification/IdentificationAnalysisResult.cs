/*
 * Extends the analysis result with an identification bitmap, a second bitmap with edges, and a key
 * mapping each map color back to a scene tree node, all exposed read-only.
 */
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Scene.Resolve;

namespace Autodesk.Catalyst.Components.Display.Analyses.Identification
{
    public class IdentificationAnalysisResult : AnalysisResult
    {
        #region Constructor
        public IdentificationAnalysisResult(AnalysisRequests requests, Bitmap identificationMap, Bitmap identificationMapWithEdges, 
            Dictionary<Color, TreeNode> key)
            : base(requests)
        {
            // The base constructor has already called UpdateResult on every request before these
            // assignments run, so requests see null maps and key at that point.
            mIdentificationMap = identificationMap;
            mIdentificationMapWithEdges = identificationMapWithEdges;
            mIdentificationKey = key;
        }

        #endregion

        #region Public Functions

        public Dictionary<Color, TreeNode> IdentificationKey { get { return mIdentificationKey; } }
        public Bitmap IdentificationMap { get { return mIdentificationMap; } }
        public Bitmap IdentificationMapWithEdges { get { return mIdentificationMapWithEdges; } }

        #endregion
        #region Private Members

        private Bitmap mIdentificationMap;
        private Bitmap mIdentificationMapWithEdges;
        // The scene tree nodes resolved for each pixel (color) of the identification map.
        private Dictionary<Color, TreeNode> mIdentificationKey;

        #endregion
    }
}
