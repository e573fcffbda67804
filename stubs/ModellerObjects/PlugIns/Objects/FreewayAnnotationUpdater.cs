// Stand-in for the modeller's object model: the visitor that brings the 3-D dimensions of the
// annotation planes up to date and sorts out what no longer holds. A dimension's value and its
// references come from the modelling kernel, which is not here, so no dimension turns out sick or
// cut off from its plane; a plane left without dimensions is found.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAnnotationUpdater
    {
        protected FreewayDocument mFreewayDocument;
        protected FreewayStatus mStatus;
        protected bool mPreview;

        private readonly List<Freeway3DADimension> mSickDimensions = new List<Freeway3DADimension>();
        private readonly List<Freeway3DADimension> mUnavailableAPDimensions = new List<Freeway3DADimension>();
        private readonly List<FreewayAnnotationPlane> mSickAnnotationPlanes = new List<FreewayAnnotationPlane>();
        private readonly List<FreewayAnnotationPlane> mEmptyAnnotationPlanes = new List<FreewayAnnotationPlane>();

        public FreewayAnnotationUpdater()
        {
        }

        public FreewayAnnotationUpdater(FreewayDocument document, FreewayStatus status, bool preview)
        {
            mFreewayDocument = document;
            mStatus = status;
            mPreview = preview;
        }

        public List<Freeway3DADimension> SickDimensions
        {
            get { return mSickDimensions; }
        }

        public List<Freeway3DADimension> UnavailableAPDimensions
        {
            get { return mUnavailableAPDimensions; }
        }

        public List<FreewayAnnotationPlane> SickAnnotationPlanes
        {
            get { return mSickAnnotationPlanes; }
        }

        public List<FreewayAnnotationPlane> EmptyAnnotationPlanes
        {
            get { return mEmptyAnnotationPlanes; }
        }

        /// <summary>Refreshes the plane's dimensions; a plane with none is empty.</summary>
        public virtual void Visit(FreewayAnnotationPlane plane)
        {
            if (plane.Freeway3DADimensions.Count == 0)
                mEmptyAnnotationPlanes.Add(plane);
            foreach (Freeway3DADimension dimension in plane.Freeway3DADimensions)
                dimension.UpdateFromReferences();
        }

        /// <summary>Called once every plane has been visited.</summary>
        public virtual void PostVisitAll()
        {
        }
    }
}
