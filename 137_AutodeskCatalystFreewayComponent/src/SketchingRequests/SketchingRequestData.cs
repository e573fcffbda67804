/*
 * Parameter holders passed to sketching requests. SketchRequestData carries the target sketch, the
 * constrained world plane, the document, an optional curve and point, and an ordered list of
 * PointSketchData. Subclasses add a trim-extend inference, two geometries for a user-defined
 * dimension, or a dimension constraint to delete. PointSketchData pairs a raw position with a
 * sketch point that is created lazily on first fetch.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Body;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class SketchRequestData
    {
        private Sketch mSketch;
        private Curve3d mCurve;
        private Point3d mPoint;
        private Plane mConstrainedWorldPlane;
        private FreewayDocument mDocument;

        /// <summary>
        /// The capacity of 2 is only an initial size; AddPointData appends without limit and keeps
        /// call order.
        /// </summary>
        private List<PointSketchData> mPointsData = new List<PointSketchData>(2);

        /// <summary>
        /// constrainedPlane may be null, as the two dimension subclasses pass null for it.
        /// </summary>
        public SketchRequestData(Sketch sketch, Plane constrainedPlane, FreewayDocument doc)
        {
            mSketch = sketch;
            mConstrainedWorldPlane = constrainedPlane;
            mDocument = doc;
        }

        internal Sketch Sketch
        {
            get { return mSketch; }
        }

        /// <summary>
        /// Requests read this as mRequestData.ConstrainedPlane; for example, its normal decides the
        /// orientation of projected open arcs.
        /// </summary>
        internal Plane ConstrainedPlane
        {
            get { return mConstrainedWorldPlane; }
        }

        internal List<PointSketchData> PointsData
        {
            get { return mPointsData; }
        }

        public void AddPointData(PointSketchData pointData)
        {
            mPointsData.Add(pointData);
        }

        public Curve3d Curve
        {
            get { return mCurve; }
            set { mCurve = value; }
        }

        public Point3d Point
        {
            get { return mPoint; }
            set { mPoint = value; }
        }

        public FreewayDocument Document
        {
            get { return mDocument; }
            set { mDocument = value; }
        }

    }

    public class PointSketchData
    {
        private Point3d mPoint;
        private SketchPoint mSketchPoint;

        /// <summary>
        /// skPoint may be null, in which case FetchSketchPoint creates one from point on demand.
        /// </summary>
        public PointSketchData(Point3d point, SketchPoint skPoint)
        {
            mPoint = point;
            mSketchPoint = skPoint;
        }

        internal Point3d Point
        {
            get { return mPoint; }
            set { mPoint = value; }
        }

        internal SketchPoint SketchPoint
        {
            get { return mSketchPoint; }
            set { mSketchPoint = value; }
        }

        /// <summary>
        /// When no sketch point was supplied, the first call creates one from Point in the given
        /// sketch and caches it. Later calls return that cached point whatever sketch is passed,
        /// and changing Point afterwards does not update it.
        /// </summary>
        public SketchPoint FetchSketchPoint(Sketch sketch)
        {
            if (mSketchPoint == null)
            {
                mSketchPoint = new SketchPoint(this.Point, sketch);
            }

            return mSketchPoint;
        }
    }

    public class TrimExtendSketchRequestData : SketchRequestData
    {
        /// <summary>
        /// Stays null until it is assigned through Inference after construction.
        /// </summary>
        private Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils.TrimExtendInference mInference;

        public TrimExtendSketchRequestData(Sketch sketch, Plane constrainedPlane, FreewayDocument doc)
            : base(sketch, constrainedPlane, doc)
        { 
        }

        public Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils.TrimExtendInference Inference
        {
            get { return mInference; }
            set { mInference = value; }
        }

    }

    public class AddUserDefinedSketchDimRequestData : SketchRequestData
    {
        private SketchGeometry mGeom1;
        private SketchGeometry mGeom2;

        /// <summary>
        /// No constrained plane applies to dimensions, so ConstrainedPlane is null for this data
        /// and for DeleteSketchDimRequestData.
        /// </summary>
        public AddUserDefinedSketchDimRequestData(Sketch sketch, FreewayDocument doc)
            : base(sketch, null, doc)
        {
        }

        public SketchGeometry Geom1
        {
            get { return mGeom1; }
            set { mGeom1 = value; }
        }

        public SketchGeometry Geom2
        {
            get { return mGeom2; }
            set { mGeom2 = value; }
        }
    }

    public class DeleteSketchDimRequestData : SketchRequestData
    {
        private SketchDimConstraint mSkdc;

        public DeleteSketchDimRequestData(Sketch sketch, SketchDimConstraint skdc, FreewayDocument doc)
            : base(sketch, null, doc)
        {
            mSkdc = skdc;
        }

        public SketchDimConstraint DimConstraint
        {
            get { return mSkdc; }
            set { mSkdc = value; }
        }
    }
}
