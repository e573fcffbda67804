using System;
using Autodesk.Catalyst.Components.Core.Math;
using BodyUtility = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    /// <summary>
    /// Implements a point matcher through a VertexName.
    /// </summary>
    public class FIPointMatcher : FIGeomMatcher
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The vertex name to matched.</param>
        /// <param name="filter">the filter used to filter out undesirable match results</param>
        public FIPointMatcher(FIVertexName name, FIMatchFilter filter)
            : base(filter)
        {
            m_name = name;
            m_cache = null;
        }

        /// <summary>
        /// If multiple match candidates, filter it by some criteria, e.g Mask
        /// </summary>
        /// <param name="t">the  filter for specifing the policy of filtering candidates</param>
        public override void DisAmbiguate(FIMatchFilter t)
        {
            // The filter runs only with two or more candidates, so a single match is returned as
            // is.
            if (m_Candidates.Count >= 2)
            {
                t.Filter(m_Candidates);
            }
        }

        public Point3d Point
        {
            // The cast unboxes m_cache; it throws while m_cache is null, which the constructor
            // sets, until something stores a Point3d there.
            get{ return (Point3d)m_cache;}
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
        /// VertexName of the matched object.
        /// </summary>
        private FIVertexName m_name;
        /// <summary>
        /// Cached ValueType.
        /// </summary>
        protected ValueType m_cache;
        #endregion

    }
}
