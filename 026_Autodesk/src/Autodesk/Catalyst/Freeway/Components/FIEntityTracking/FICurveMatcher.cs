using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a curve matcher through an EdgeName.
    /// </summary>
    public class FICurveMatcher : FIGeomMatcher
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">EdgeName for curve to match.</param>
        /// <param name="filter">the filter used to filter out undesirable match results</param>
        public FICurveMatcher(FIEdgeName name, FIMatchFilter filter)
            : base(filter)
        {
            m_name = name;
            m_cache = null;
        }

        /// <summary>
        /// Executes the match; fills the candidates list.
        /// </summary>
        /// <returns>true if match has at least one candidate.</returns>
        public override bool Match()
        {
            // The cache is cleared first so a failed match leaves Curve null rather than the curve
            // from an earlier run.
            m_cache = null;
            m_Candidates.Clear();

            // All the tags
            List<TagIdType> caches = new List<TagIdType>();
            // MatchEdgeName fills the tag list; each tag is then turned into its edge geometry
            // below.
            FIEntityTrackManager.MatchEdgeName(m_name, caches);

            // find the candidate by tag
            if (caches.Count > 0)
            {
                foreach (TagIdType tag in caches)
                {
                    // confirmed by name
                    Curve3d curve = BodyUtility.GetEdgeSegment(tag);
                    // Tags whose edge yields no curve segment are skipped, so the candidate count
                    // can be lower than the tag count.
                    if (curve != null)
                    {
                        m_Candidates.Add(new Geometry3d(curve));
                    }
                }
            }

            // The filter runs only when two or more candidates remain; with zero or one it is not
            // called.
            DisAmbiguate(m_Filter);
            if (m_Candidates.Count > 0)
            {
                // After filtering, the first remaining candidate becomes the result, so candidate
                // order decides which curve Curve returns.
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
            if (m_Candidates.Count >= 2)
            {
                t.Filter(m_Candidates);
            }
        }

        /// <summary>
        /// Get the matched curve.
        /// </summary>
        public Curve3d Curve
        {
            get { return m_cache; }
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
        /// EdgeName of the matched object, to search though the cache.
        /// </summary>
        private FIEdgeName m_name;
        /// <summary>
        /// Cached curve.
        /// </summary>
        protected Curve3d m_cache;
        #endregion

    }
}
