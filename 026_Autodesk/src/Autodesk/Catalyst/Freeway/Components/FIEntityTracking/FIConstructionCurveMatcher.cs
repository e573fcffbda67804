using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a construction curve matcher through an EdgeName.
    /// </summary>
    public class FIConstructionCurveMatcher : FICurveMatcher
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">EdgeName for curve to match.</param>
        /// <param name="name1">first face name.</param>
        /// <param name="name2">second face name.</param>
        /// <param name="filter">the filter used to filter out undesirable match results</param>
        public FIConstructionCurveMatcher(FIEdgeName name, FIFaceName name1, FIFaceName name2, FIMatchFilter filter)
            : base(name, filter)
        {
            m_name1 = name1;
            m_name2 = name2;
        }

        /// <summary>
        /// Executes the match; fills the candidates list.
        /// </summary>
        /// <returns>true if match has at least one candidate.</returns>
        public override bool Match()
        {
            // A direct match on the edge name wins; the surface intersection is only a fallback
            // when no edge curve is found.
            if (base.Match())
            {
                return true;
            }

            List<Geometry3d> surfaces1 = new List<Geometry3d>();
            List<Geometry3d> surfaces2 = new List<Geometry3d>();
            FIGeomMatcher geomMatcher1 = m_name1.GetGeomMatcher(m_Filter, EMatchScheme.eConstructionMatch);
            // If either face name finds no surface, no curve can be built, so the match fails at
            // once.
            if (!geomMatcher1.Match())
            {
                return false;
            }
            geomMatcher1.GetCandidate(surfaces1);

            FIGeomMatcher geomMatcher2 = m_name2.GetGeomMatcher(m_Filter, EMatchScheme.eConstructionMatch);
            if (!geomMatcher2.Match())
            {
                return false;
            }
            geomMatcher2.GetCandidate(surfaces2);

            // Every pair of candidate surfaces is intersected; for example 2 and 3 surfaces give
            // up to 6 curves.
            foreach (Geometry3d surf1 in surfaces1)
            {
                foreach (Geometry3d surf2 in surfaces2)
                {
                    Geometry3d intersectCurve = null;
                    // Pairs that do not intersect add nothing, so the result can still be empty.
                    if (surf1.Intersect(surf2, ref intersectCurve))
                    {
                        m_Candidates.Add(intersectCurve);
                    }
                }
            }

            if (m_Candidates.Count > 0)
            {
                DisAmbiguate(m_Filter);
                // The first curve left after filtering is cached and returned by Curve.
                m_cache = m_Candidates[0].GeomEntity as Curve3d;
            }

            return m_Candidates.Count > 0;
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
        /// FaceNames of the surfaces whose intersection gives the curve.
        /// </summary>
        private FIFaceName m_name1;
        private FIFaceName m_name2;
        #endregion

    }
}
