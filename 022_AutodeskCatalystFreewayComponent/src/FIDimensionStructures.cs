/*
 * Holds plain data carriers that describe how a dimension is drawn: line polylines, arcs, filled
 * polygon shapes and text labels. FIDimensionDisplayListInfo gathers them in four lists that its
 * constructor creates and its properties return by reference. Callers build a display list by
 * adding items to those lists rather than assigning new ones. Each item class implements
 * IDisposable with an empty Dispose(bool) hook, so Dispose only runs that hook and suppresses
 * finalization.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIDimension
{
    public class FIDimensionLineInfo : IDisposable
    {
        /// <summary>
        /// Flat x,y,z sequence read in triples, holding 3 × (segments + 1) doubles; two segments
        /// through (0,0,0), (1,0,0) and (1,1,0) take nine values. Points has no setter, so this
        /// list is filled in place.
        /// </summary>
        private List<double> mPoints = new List<double>();
        /// <summary>
        /// Plain uint with no color format defined here; it stays 0 until assigned.
        /// </summary>
        private uint mColor;

        /*
         * List of xyz coordinates. This list can be empty for a dimension type with only an arc and no lines.
         * One line segment has two points, two segments have three points, three have four and so on.
         *
         */
        public virtual List<double> Points
        {
            get { return mPoints; }
        }

        public virtual uint Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Empty hook that derived classes can override to release their own resources; disposing
        /// is true when called through Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the runtime from running a finalizer for this object; none is declared here,
            // but a derived class could add one.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    public class FIDimensionArcInfo : IDisposable
    {
        private Point3d mCenter;
        private double mRadius;
        private Vector3d mNormal;
        private Vector3d mStartVector;
        /// <summary>
        /// Radians, per the property comment; it is used together with StartVector and Normal to
        /// lay out the arc from its start.
        /// </summary>
        private double mSweepAngle;

        /**
		 * Center coordinates of the arc.
		 * 
		 */
        public virtual Point3d Center
        {
            get { return mCenter; }
            set { mCenter = value; }
        }

        /*
         * Radius of the arc.
         *
         */
        public virtual double Radius
        {
            get { return mRadius; }
            set { mRadius = value; }
        }

        /*
         * Direction vector of the arc.
         *
         */
        public virtual Vector3d Normal
        {
            get { return mNormal; }
            set { mNormal = value; }
        }

        /*
         * Vector from the start of the arc until the center of the circle.
         *
         */
        public virtual Vector3d StartVector
        {
            get { return mStartVector; }
            set { mStartVector = value; }
        }

        /*
         * Sweep in radians of the arc.
         *
         */
        public virtual double SweepAngle
        {
            get { return mSweepAngle; }
            set { mSweepAngle = value; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    public class FIDimensionShapeInfo : IDisposable
    {
        /// <summary>
        /// Polygon vertices as flat x,y,z triples, so a triangle takes nine doubles; like Points,
        /// the list is only reachable through a getter and is filled in place.
        /// </summary>
        private List<double> mPolygonPoints = new List<double>();
        private Vector3d mNormal;
        private uint mColor;

        public virtual List<double> PolygonPoints
        {
            get { return mPolygonPoints; }
        }

        public virtual Vector3d Normal
        {
            get { return mNormal; }
        }

        public virtual uint Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    public class FIDimensionTextInfo : IDisposable
    {
        private Point3d mPosition;
        private Vector3d mNormal;
        private Vector3d mDirection;
        /// <summary>
        /// Text and Face start as null and stay null until assigned, so readers of these properties
        /// may get null.
        /// </summary>
        private string mText;
        private string mFace;
        private double mHeight;
        private uint mColor;

        public virtual Point3d Position
        {
            get { return mPosition; }
            set { mPosition = value; }
        }

        public virtual Vector3d Normal
        {
            get { return mNormal; }
            set { mNormal = value; }
        }

        public virtual Vector3d Direction
        {
            get { return mDirection; }
            set { mDirection = value; }
        }

        public virtual string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public virtual string Face
        {
            get { return mFace; }
            set { mFace = value; }
        }

        public virtual double Height
        {
            get { return mHeight; }
            set { mHeight = value; }
        }

        public virtual uint Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// Does not implement IDisposable and never disposes the items it holds, so disposing them is
    /// left to whoever uses the lists.
    /// </summary>
    public class FIDimensionDisplayListInfo
    {
        private List<FIDimensionLineInfo> mLineList;
        private List<FIDimensionArcInfo> mArcList;
        private List<FIDimensionTextInfo> mTextList;
        private List<FIDimensionShapeInfo> mShapeList;

        /// <summary>
        /// All four lists are created once here, and the properties always return these same
        /// instances, so items added through Texts, Arcs, Lines or Shapes accumulate in this
        /// object. A new display list starts with every list empty.
        /// </summary>
        public FIDimensionDisplayListInfo()
        {
            this.mLineList = new List<FIDimensionLineInfo>();
            this.mArcList = new List<FIDimensionArcInfo>();
            this.mTextList = new List<FIDimensionTextInfo>();
            this.mShapeList = new List<FIDimensionShapeInfo>();
        }

        public virtual List<FIDimensionTextInfo> Texts
        {
            get { return this.mTextList; }
        }

        public virtual List<FIDimensionArcInfo> Arcs
        {
            get { return this.mArcList; }
        }

        public virtual List<FIDimensionLineInfo> Lines
        {
            get { return this.mLineList; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so clearing or editing it changes this display list
        /// directly.
        /// </summary>
        public virtual List<FIDimensionShapeInfo> Shapes
        {
            get { return this.mShapeList; }
        }
    }

    public class FIDimensionUtil
    {
    }
}
