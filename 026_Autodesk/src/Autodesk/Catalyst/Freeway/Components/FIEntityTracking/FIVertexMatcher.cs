using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a vertex matcher by the corresponding VertexName.
    /// </summary>
    public class FIVertexMatcher : FITopoMatcher
    {
        /// <summary>
        /// Constructor by VertexName and MatchFilter.
        /// </summary>
        /// <param name="name">VertexName for the vertex.</param>
        /// <param name="filter">The filter to refine matching results.</param>
        public FIVertexMatcher(FIVertexName name, FIMatchFilter filter)
            : base(filter)
        {
            m_name = name;
        }

        /// <summary>
        /// Executes the match, fills the candidates list.
        /// </summary>
        /// <returns>true if match had one valid candidate.</returns>
        public override bool Match()
        {
            m_Candidates.Clear();
            // The manager writes vertex tags straight into the candidate list; no geometry is
            // resolved here.
            FIEntityTrackManager.MatchVertexName(m_name, m_Candidates);
            if (m_Candidates.Count > 0)
            {
                // Filtering is skipped on an empty list, and DisAmbiguate itself skips a single
                // candidate.
                DisAmbiguate(m_Filter);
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
        /// VertexName of the matched Vertex.
        /// </summary>
        private FIVertexName m_name;
        #endregion

    }
}
