using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a surface matcher by the corresponding FaceName.
    /// </summary>
    public class FISurfaceMatcher : FIGeomMatcher
    {
        /// <summary>
        /// Constructor by FaceName and MatchFilter.
        /// </summary>
        /// <param name="name">FaceName of surface.</param>
        /// <param name="filter">the filter used to filter out undesirable match results</param>
        public FISurfaceMatcher(FIFaceName name, FIMatchFilter filter)
            : base(filter)
        {
            m_name = name;
            m_cache = null;
        }

        /// <summary>
        /// Executes the match, fill the candidate list.
        /// </summary>
        /// <returns>true if match has at least one surface candidate.</returns>
        public override bool Match()
        {
            // The cache is cleared first so a failed match leaves Geometry null instead of a
            // surface from an earlier run.
            m_cache = null;
            m_Candidates.Clear();

            // all the face tags
            List<TagIdType> caches = new List<TagIdType>();
            // MatchFaceName fills the tag list; each tag is then resolved to its surface below.
            FIEntityTrackManager.MatchFaceName(m_name, caches);

            // find the candidate by tag
            if (caches.Count > 0)
            {
                foreach (TagIdType tag in caches)
                {
                    // confirmed by name
                    Surface surface = BodyUtility.GetSurface(tag);
                    // Tags with no surface are dropped, so fewer candidates than tags is normal.
                    if (surface != null)
                    {
                        m_Candidates.Add(new Geometry3d(surface));
                    }
                }
            }

            // The filter runs only with two or more candidates, so a single surface bypasses it.
            DisAmbiguate(m_Filter);
            if (m_Candidates.Count > 0)
            {
                // The first remaining candidate after filtering is cached, so candidate order
                // picks the surface.
                m_cache = m_Candidates[0].GeomEntity as Surface;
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
        /// Returns the matched surface geometry.
        /// </summary>
        public Surface Geometry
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
        /// FaceName of the matched Surface.
        /// </summary>
        private FIFaceName m_name;
        /// <summary>
        /// Cached surface.
        /// </summary>
        private Surface m_cache;
        #endregion

    }
}
