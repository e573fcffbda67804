using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a point matcher through a VertexName.
    /// </summary>
    public class FIConstructionPointMatcher : FIPointMatcher
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The vertex name to matched.</param>
        /// <param name="adjFaces">list of adjacent faces.</param>
        /// <param name="filter">the filter used to filter out undesirable match results</param>
        public FIConstructionPointMatcher(FIVertexName name, List<FIAdjFaceName> adjFaces, FIMatchFilter filter)
            : base(name, filter)
        {
            // The adjacent face list is stored as given, without a copy.
            m_adjFaces = adjFaces;
        }

        /// <summary>
        /// If multiple match candidates, filter it by some criteria, e.g Mask
        /// </summary>
        /// <param name="t">the  filter for specifing the policy of filtering candidates</param>
        public override void DisAmbiguate(FIMatchFilter t)
        {
            base.DisAmbiguate(t);
        }

        /// <summary>
        /// implementation of IDispose.Dispose.
        /// </summary>
        /// <param name="disposing">true if mananged caller, false if called from finalizer</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    OnDispose();
                }
            }
            finally
            {
                // The base cleanup runs in finally so it still happens if OnDispose throws.
                base.Dispose(disposing);
            }
        }

        #region private
        private void OnDispose()
        {
        }

        /// <summary>
        /// Adjacent face names of the matched object.
        /// </summary>
        private List<FIAdjFaceName> m_adjFaces;
        #endregion
    }
}
