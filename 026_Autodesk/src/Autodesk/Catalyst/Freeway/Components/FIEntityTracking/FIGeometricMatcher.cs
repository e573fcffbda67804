using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Catalyst.Freeway.Components.FIEntityTracking
{
    public class Geometry3d : IDisposable
    {
        public Geometry3d(object ent)
        {
            mEntity = ent;
        }

        /// <summary>
        /// No resources are held; this exists only so derived classes can extend the dispose
        /// pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public object GeomEntity
        {
            get { return mEntity; }
        }
        /// <summary>
        /// Only line-with-line and plane-with-plane pairs are handled; any other pair returns false
        /// and leaves intersectedGeom untouched.
        /// </summary>
        public bool Intersect(Geometry3d geom, ref Geometry3d intersectedGeom)
        {
            // Line-line intersection
            Autodesk.Catalyst.Components.Core.Math.LinearEnt3d secondCurve = mEntity as Autodesk.Catalyst.Components.Core.Math.LinearEnt3d;
            Autodesk.Catalyst.Components.Core.Math.LinearEnt3d firstCurve = geom.mEntity as Autodesk.Catalyst.Components.Core.Math.LinearEnt3d;
            if ((secondCurve != null) && (firstCurve != null))
            {
                Autodesk.Catalyst.Components.Core.Math.Point3d pts = new Autodesk.Catalyst.Components.Core.Math.Point3d();
                // The point returned for intersecting lines is wrapped as a new Geometry3d. Lines
                // that do not meet within the default tolerance go on to the plane test, which
                // fails for lines.
                if (secondCurve.intersectWith(firstCurve, ref pts, Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol))
                {
                    intersectedGeom = new Geometry3d(pts);
                    return true;
                }
            }

            // Plane-plane intersection
            Autodesk.Catalyst.Components.Core.Math.Plane plane1 = mEntity as Autodesk.Catalyst.Components.Core.Math.Plane;
            Autodesk.Catalyst.Components.Core.Math.Plane plane2 = geom.mEntity as Autodesk.Catalyst.Components.Core.Math.Plane;
            if ((plane1 != null) && (plane2 != null))
            {
                // Parallel planes, including coincident ones, have no single intersection and are
                // reported as failure.
                if (plane1.isParallelTo(plane2, Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol))
                    return false;

                intersectedGeom = new Geometry3d(plane1.Intersection(plane2));
                return true;
            }

            return false;
        }
        private object mEntity;
    }
    public class FIMatchFilter : IDisposable
    {
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The base filter keeps every candidate and always reports success, even on an empty list.
        /// </summary>
        public virtual bool Filter(List<Geometry3d> candidates)
        {
            return true;
        }
        public virtual bool Filter(List<TagIdType> candidates)
        {
            return true;
        }
    }

    public class FIMatchFilterSelectTop : FIMatchFilter
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                {
                    base.Dispose(true);
                    return;
                }
            }

            base.Dispose(false);
        }

        /// <returns>Returns true if there was atleast 1 candidate, else returns false</returns>
        public override bool Filter(List<Geometry3d> candidates)
        {
            // An empty list is left as is and reported as no match.
            if (candidates.Count < 1)
                return false;

            // return only the first/top candidate
            Geometry3d topCandidate = candidates[0];

            // The list is changed in place, so the caller's candidate list is cut to its first
            // element.
            candidates.Clear();

            candidates.Add(topCandidate);

            return true;
        }
        /// <summary>
        /// The tag list is cut in place to its first element; an empty list reports false.
        /// </summary>
        public override bool Filter(List<TagIdType> candidates)
        {
            if (candidates.Count >= 1)
            {
                // return only the first/top candidate
                candidates.RemoveRange(1, candidates.Count - 1);
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Geometric matcher base class
    /// </summary>
    public class FIGeomMatcher : IDisposable
    {
        /// <summary>
        /// This will not be null.
        /// </summary>
        protected FIMatchFilter m_Filter;

        /// <summary>
        /// Reference to the current list of candidates calculated over all regions.
        /// This will not be null. No memory to this list should be deallocated by the caller.
        /// </summary>
        readonly protected List<Geometry3d> m_Candidates = new List<Geometry3d>();

        /// <summary>
        /// Only constructor of the class that initializes geometric match handler
        /// </summary>
        public FIGeomMatcher(FIMatchFilter filter)
        {
            // The filter is stored as given; the null rule in the field comment rests on callers.
            m_Filter = filter;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public virtual void GetCandidate(List<Geometry3d> result)
        {
            // Appends to the result without clearing it, so results from repeated calls
            // accumulate.
            foreach (Geometry3d geom in m_Candidates)
                result.Add(geom);
        }

        /// <summary>
        /// Matches the current name with all possible entities that can match it.
        /// This method respects the filter given in the constructor.
        /// Depending on the filter given, several iterations of this call may be required
        /// to disambiguate.
        /// </summary>
        /// <returns>True if found a match.</returns>
        public virtual bool Match()
        {
            // The base class matches nothing; derived matchers fill m_Candidates.
            return false;
        }
        public virtual void DisAmbiguate(FIMatchFilter filter)
        {
        }
    }


    public class FITopoMatcher : IDisposable
    {

        /// <summary>
        /// This will not be null.
        /// </summary>
        readonly protected List<TagIdType> m_Candidates = new List<TagIdType>();
        protected FIMatchFilter m_Filter;

        public FITopoMatcher(FIMatchFilter filter)
        {
            // Stored without a null check.
            m_Filter = filter;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the current list of candidates. Caller should not deallocate any of the
        /// returned memory.
        /// </summary>
        public void GetCandidate(List<TagIdType> result)
        {
            // Appends the candidates; the caller's list is not cleared first.
            foreach (TagIdType tag in m_Candidates)
                result.Add(tag);
        }

        /// <summary>
        /// Matches the current name with all possible entities that can match it.
        /// This method respects the filter given in the constructor.
        /// </summary>
        /// <returns>True if found a match.</returns>
        public virtual bool Match()
        {
            return false;
        }
        public virtual void DisAmbiguate(FIMatchFilter filter)
        {
        }
    }

}
