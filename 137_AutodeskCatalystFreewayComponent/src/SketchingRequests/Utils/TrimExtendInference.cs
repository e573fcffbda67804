/*
 * Works out where a trim or an extend of one picked sketch curve should stop by testing it against
 * other sketch curves one at a time. The constructor reads the picked curve's geometry, projects
 * the pick onto it and sets starting limits. For trim these are the curve's own end parameters.
 * For extend they are the end nearer the pick plus an outward reference direction. Each Evaluate
 * call intersects one compared curve and tightens these limits only when a strictly closer hit
 * appears, so results build up across calls and are read from the properties afterwards.
 */
using System;

using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils
{
    /// <summary>
    /// One instance holds the state for one pick in one mode. Fields such as mCCWMinAngle, mCWDiff
    /// and mDistanceReplaceToExtend keep the best hit found so far, and every later Evaluate call
    /// is compared against them.
    /// </summary>
    public class TrimExtendInference
    {
        #region Fields

        /// <summary>
        /// Chosen once in the constructor; Evaluate acts only for eTrim and eExtend and does
        /// nothing for any other value.
        /// </summary>
        private Mode mMode;
        /// <summary>
        /// For arcs and ellipses a new object is built from the input, while lines and splines keep
        /// the object that was passed in. It stays null for any other curve type.
        /// </summary>
        private Curve3d mOriginalCurve;
        /// <summary>
        /// Stays eDelete when no Evaluate call finds a usable intersection, so a pick with no
        /// cutting curve reports eDelete.
        /// </summary>
        private TrimType mTrimType = TrimType.eDelete;

        /// <summary>
        /// The input value is the curve's own start parameter and never changes after the
        /// constructor. The inferred value moves toward the pick as cutting points are found, and
        /// comparing the two decides the trim type.
        /// </summary>
        private double mInputLowVal;
        private double mInferredLowVal;
        /// <summary>
        /// Both start at a full turn so the first intersection on a closed circle or ellipse below
        /// that angle replaces them.
        /// </summary>
        private double mCCWMinAngle = System.Math.PI * 2;
        private double mCWMinAngle = System.Math.PI * 2;
        /// <summary>
        /// Parameter distances used only for closed splines. They start at MaxValue so the first
        /// intersection is always accepted.
        /// </summary>
        private double mCWDiff = Double.MaxValue;
        private double mCCWDiff = Double.MaxValue;
        private Point3d mInferredLowPoint;

        private double mInputHiVal = 1.0F;
        private double mInferredHiVal = 1.0F;
        private Point3d mInferredHiPoint;

        /// <summary>
        /// Set only in extend mode. It is an infinite line through a segment, the full circle or
        /// ellipse carrying an arc, or a line along a spline's end tangent, so that hits beyond the
        /// current ends can be found.
        /// </summary>
        private Curve3d mOriginalUnboundedCurve;
        /// <summary>
        /// The point the extended end will move to. For arcs and ellipses it starts at the opposite
        /// end; for lines and splines it starts on the end being replaced.
        /// </summary>
        private Point3d mExtendPoint;
        private Vector3d mExtendRefVec;
        /// <summary>
        /// Runs from the centre to the projected pick; set only for closed circles and ellipses in
        /// trim mode, where every hit is measured as an angle from it.
        /// </summary>
        private Vector3d mPickVec;
        /// <summary>
        /// The axis about which extend angles are measured. It is negated when the start end is
        /// extended, so in both cases angles grow outward from the replaced end.
        /// </summary>
        private Vector3d mRotateVec;

        private Point3d mPointOnCurve;
        /// <summary>
        /// Parameter of the pick on the picked curve. For an open ellipse whose end parameter
        /// passes 2π it is shifted into the same range as the arc.
        /// </summary>
        private double mPickParam;
        /// <summary>
        /// Only grows: a compared curve is added the first time it sets a limit, and it stays in
        /// the list even if a later curve gives a closer hit.
        /// </summary>
        private List<SketchCurve> mCompareSKCurves;

        /// <summary>
        /// Non-null only for a closed circle or ellipse in trim mode; EvaluateTrim uses them to
        /// pick its angle-based branch.
        /// </summary>
        private CircArc3d mCircle;
        private EllipArc3d mEllipse;

        /// <summary>
        /// Set when an open ellipse's end parameter passes 2π. Parameters below mAdjustThreshold,
        /// the start parameter, are then raised by 2π so that they compare in one increasing range.
        /// </summary>
        private bool mbAdjust2PI = false;
        private double mAdjustThreshold = 0.0;

        /// <summary>
        /// Distance to the nearest accepted extend hit, used for lines and splines only.
        /// </summary>
        private double mDistanceReplaceToExtend = Double.MaxValue;
        /// <summary>
        /// For arcs and ellipses this starts as the angular gap between the two ends, so only hits
        /// inside the missing part of the turn can win. The best angle found so far replaces it.
        /// </summary>
        private double mAngleToExtendPoint = System.Math.PI * 2;

        /// <summary>
        /// Set only when a spline's first and last control points meet within tolerance. It marks
        /// the spline as closed for EvaluateTrim.
        /// </summary>
        private NurbCurve3d mNurb;
        #endregion

        /// <summary>
        /// Says which end is extended. It is eNone for closed curves, which cannot be extended.
        /// </summary>
        private ExtendType mExtendType;

        /// <summary>
        /// The end that the extend moves: the end nearest the pick.
        /// </summary>
        private Point3d mPointToReplace;

        #region contructors
        /// <summary>
        /// Dispatches on the runtime type of boundedCurve. A type other than segment, circular arc,
        /// elliptical arc or spline leaves every geometry field unset.
        /// </summary>
        public TrimExtendInference(Curve3d boundedCurve, Point3d pointOnCurve, Mode mode)
        {
            mMode = mode;
            mCompareSKCurves = new List<SketchCurve>();

            if (boundedCurve is LineSeg3d)
            {
                LineSeg3d line = (LineSeg3d)boundedCurve;
                mOriginalCurve = line;

                // The pick is projected onto the segment so that later distance and direction
                // tests start from a point on the curve.
                mPointOnCurve = line.closestPointTo(pointOnCurve);
                mPickParam = line.paramOf(pointOnCurve);

                if (mMode == Mode.eTrim)
                {
                    // Trim limits start at the segment's own ends, so if no hit is found nothing
                    // is cut away.
                    mInputLowVal = mInferredLowVal = line.paramOf(line.start);
                    mInferredLowPoint = line.start;

                    mInputHiVal = mInferredHiVal = line.paramOf(line.end);
                    mInferredHiPoint = line.end;
                }
                else if (mMode == Mode.eExtend)
                {
                    // The infinite line through the segment lets EvaluateExtend find hits past
                    // either end.
                    mOriginalUnboundedCurve = new Line3d(line.start, line.end);
                    // The end nearer the projected pick is replaced; when both are equally close,
                    // the end is chosen.
                    if (mPointOnCurve.distanceTo(line.start) < mPointOnCurve.distanceTo(line.end))
                    {
                        mPointToReplace = line.start;
                        mExtendPoint = line.start;
                        mExtendType = ExtendType.eStart;
                    }
                    else
                    {
                        mPointToReplace = line.end;
                        mExtendPoint = line.end;
                        mExtendType = ExtendType.eEnd;
                    }

                    // Points from the pick toward the replaced end, so it faces outward.
                    // Candidates with a negative dot product against it lie behind that end and
                    // are rejected.
                    mExtendRefVec = mPointToReplace - mPointOnCurve;
                    mExtendRefVec.normalize();
                }
            }
            else if (boundedCurve is CircArc3d)
            {
                CircArc3d circArc = (CircArc3d)boundedCurve;
                mOriginalCurve = new CircArc3d(circArc);

                mPointOnCurve = circArc.closestPointTo(pointOnCurve);
                mPickParam = circArc.paramOf(pointOnCurve);

                if (mMode == Mode.eTrim)
                {
                    // A closed circle has no natural ends, so its range is a full turn. The pick
                    // vector is stored, and EvaluateTrim then measures hits as angles around the
                    // centre.
                    if (circArc.isClosed())
                    {
                        mInputLowVal = mInferredLowVal = 0.0F;
                        mInferredLowPoint = circArc.startPoint;
                        mInputHiVal = mInferredHiVal = System.Math.PI * 2.0;
                        mInferredHiPoint = circArc.endPoint;

                        mPickVec = mPointOnCurve - circArc.center;
                        mCircle = circArc;
                    }
                    else
                    {
                        // An open arc's trim limits are its own start and end angles.
                        mInputLowVal = mInferredLowVal = circArc.startAng;
                        mInferredLowPoint = circArc.startPoint;

                        mInputHiVal = mInferredHiVal = circArc.endAng;
                        mInferredHiPoint = circArc.endPoint;
                    }
                }
                else if (mMode == Mode.eExtend)
                {
                    // A closed arc cannot be extended. Returning here leaves
                    // mOriginalUnboundedCurve and the reference vectors unset.
                    if (circArc.isClosed())
                    {
                        mExtendType = ExtendType.eNone;
                        return;
                    }

                    // The full circle with the arc's centre, normal and radius, so hits anywhere
                    // on the missing part of the turn are found.
                    mOriginalUnboundedCurve = new CircArc3d(circArc.center, circArc.normal, circArc.radius);
                    if (mPointOnCurve.distanceTo(circArc.startPoint) < mPointOnCurve.distanceTo(circArc.endPoint))
                    {
                        mPointToReplace = circArc.startPoint;
                        // The extend point starts at the far end, the most the arc can grow before
                        // it closes on itself.
                        mExtendPoint = circArc.endPoint;
                        mRotateVec = -circArc.normal;
                        mExtendType = ExtendType.eStart;
                    }
                    else
                    {
                        mPointToReplace = circArc.endPoint;
                        mExtendPoint = circArc.startPoint;
                        mRotateVec = circArc.normal;
                        mExtendType = ExtendType.eEnd;
                    }

                    // This is the angular gap between the ends. For example, start 0 and end π/2
                    // give -π/2, which the next step raises to 3π/2, the size of the missing turn.
                    mAngleToExtendPoint = circArc.startAng - circArc.endAng;
                    if (mAngleToExtendPoint < 0.0)
                        mAngleToExtendPoint += System.Math.PI * 2.0;

                    // Angles to candidate points are measured from this centre-to-replaced-end
                    // direction.
                    mExtendRefVec = mPointToReplace - circArc.center;
                    mExtendRefVec.normalize();
                }
            }
            else if (boundedCurve is EllipArc3d)
            {
                EllipArc3d ellipArc = (EllipArc3d)boundedCurve;
                mOriginalCurve = new EllipArc3d(ellipArc);

                mPointOnCurve = ellipArc.closestPointTo(pointOnCurve);
                mPickParam = ellipArc.paramOf(pointOnCurve);

                if (mMode == Mode.eTrim)
                {
                    // A closed ellipse is handled like a closed circle, with its limit points
                    // evaluated at parameters 0 and 2π.
                    if (ellipArc.isClosed())
                    {
                        mInputLowVal = mInferredLowVal = 0.0F;
                        mInferredLowPoint = ellipArc.evalPoint(mInputLowVal);
                        mInputHiVal = mInferredHiVal = System.Math.PI * 2.0;
                        mInferredHiPoint = ellipArc.evalPoint(mInputHiVal);

                        mPickVec = mPointOnCurve - ellipArc.center;
                        mEllipse = ellipArc;
                    }
                    else
                    {
                        mInputLowVal = mInferredLowVal = ellipArc.startAngParam;
                        mInferredLowPoint = ellipArc.evalPoint(mInputLowVal);

                        mInputHiVal = mInferredHiVal = ellipArc.endAngParam;
                        mInferredHiPoint = ellipArc.evalPoint(mInputHiVal);
                        // Example: start 5.0 and end 7.0 pass 2π. A pick at parameter 0.3 is then
                        // shifted to about 6.58, which lies between 5.0 and 7.0.
                        if (mInputHiVal > System.Math.PI * 2.0)
                        {
                            mbAdjust2PI = true;
                            mAdjustThreshold = ellipArc.startAngParam;
                        }
                        if (mbAdjust2PI && mPickParam < mAdjustThreshold)
                            mPickParam += System.Math.PI * 2.0;
                    }
                }
                else if (mMode == Mode.eExtend)
                {
                    if (ellipArc.isClosed())
                    {
                        mExtendType = ExtendType.eNone;
                        return;
                    }

                    // The full ellipse through the arc. The cross product of the axis directions
                    // gives its plane normal, used as the rotation axis.
                    mOriginalUnboundedCurve = new EllipArc3d(ellipArc.center, ellipArc.majorAxis, ellipArc.minorAxis);
                    Vector3d direction = ellipArc.majorAxisDir.crossProduct(ellipArc.minorAxisDir);
                    Point3d startPt = ellipArc.evalPoint(ellipArc.startAngParam);
                    Point3d endPt = ellipArc.evalPoint(ellipArc.endAngParam);

                    if (mPointOnCurve.distanceTo(startPt) < mPointOnCurve.distanceTo(endPt))
                    {
                        mPointToReplace = startPt;
                        mExtendPoint = endPt;
                        mRotateVec = -direction;
                        mExtendType = ExtendType.eStart;
                    }
                    else
                    {
                        mPointToReplace = endPt;
                        mExtendPoint = startPt;
                        mRotateVec = direction;
                        mExtendType = ExtendType.eEnd;
                    }

                    // The same gap as for circles, computed from the angle parameters.
                    mAngleToExtendPoint = ellipArc.startAngParam - ellipArc.endAngParam;
                    if (mAngleToExtendPoint < 0.0)
                        mAngleToExtendPoint += System.Math.PI * 2.0;

                    mExtendRefVec = mPointToReplace - ellipArc.center;
                    mExtendRefVec.normalize();
                }
            }
            else if (boundedCurve is NurbCurve3d)
            {
                NurbCurve3d nurb = (NurbCurve3d)boundedCurve;
                mOriginalCurve = nurb;

                mPointOnCurve = nurb.closestPointTo(pointOnCurve);
                mPickParam = nurb.paramOf(pointOnCurve);

                if (mMode == Mode.eTrim)
                {
                    // Spline trim limits are the interval bounds, and the first and last control
                    // points are used as end points. When those two points coincide, mNurb is set
                    // and the spline is treated as closed.
                    mInputLowVal = mInferredLowVal = nurb.interval.lower;
                    mInferredLowPoint = nurb.controlPoints[0];

                    mInputHiVal = mInferredHiVal = nurb.interval.upper;
                    mInferredHiPoint = nurb.controlPoints[nurb.numControlPoints - 1];

                    //Hack: Inventor sketch curve will not tell the true spline contorl points.
                    if (mInferredLowPoint.distanceTo(mInferredHiPoint) < Tol.defaultTol.equalPoint)
                        mNurb = nurb;
                }
                else if (mMode == Mode.eExtend)
                {
                    // Whether the spline is closed is judged by evaluating its two interval ends,
                    // not by its control points.
                    Point3d start = nurb.evalPoint(nurb.interval.lower);
                    Point3d end = nurb.evalPoint(nurb.interval.upper);

                    if (start.isEqualTo(end, Tol.defaultTol))
                    {
                        mExtendType = ExtendType.eNone;
                        return;
                    }

                    // For splines the nearer end is chosen by parameter distance from the pick,
                    // not by spatial distance.
                    if (mPickParam - nurb.interval.lower < nurb.interval.upper - mPickParam)
                    {
                        mPointToReplace = mExtendPoint = start;

                        List<double> first = new List<double>();
                        // Needs the first derivative at the end. If it fails, the method returns
                        // with mExtendType and mOriginalUnboundedCurve not set by this branch.
                        bool success = FICurveUtil.GetSplineDerivative(nurb, nurb.interval.lower, 1, first);
                        if (!success)
                            return;

                        // The tangent is negated at the start so that the reference vector points
                        // out of the curve.
                        mExtendRefVec = new Vector3d(-first[0], -first[1], -first[2]);
                        mExtendRefVec.normalize();
                        mExtendType = ExtendType.eStart;
                    }
                    else
                    {
                        mPointToReplace = mExtendPoint = end;

                        List<double> first = new List<double>();
                        bool success = FICurveUtil.GetSplineDerivative(nurb, nurb.interval.upper, 1, first);
                        if (!success)
                            return;

                        mExtendRefVec = new Vector3d(first[0], first[1], first[2]);
                        mExtendRefVec.normalize();
                        mExtendType = ExtendType.eEnd;
                    }

                    // Extension continues along the end tangent as a straight line, and hits are
                    // sought on that line.
                    mOriginalUnboundedCurve = new Line3d(mExtendPoint, mExtendRefVec);
                }
            }
        }

        /// <summary>
        /// Call once per candidate curve. Each call can only tighten the stored limits, so the
        /// order of calls matters only when hits tie within tolerance.
        /// </summary>
        public void Evaluate(SketchCurve compareSkCurve)
        {
            if (mMode == Mode.eTrim)
                EvaluateTrim(compareSkCurve);
            else if (mMode == Mode.eExtend)
                EvaluateExtend(compareSkCurve);
        }

        #endregion 

        #region Properties
        /// <summary>
        /// The compared curves that set a limit at some point; see mCompareSKCurves.
        /// </summary>
        public List<SketchCurve> CompareSKCurves
        {
            get { return mCompareSKCurves; }
        }

        /// <summary>
        /// Set by EvaluateTrim. eDelete means the picked piece runs between both limits, eMid means
        /// a piece inside the curve is removed, and eStart or eEnd mean the piece touches that end.
        /// Open curves with coinciding limits give eNone.
        /// </summary>
        public TrimType TrimType
        {
            get { return mTrimType; }
        }

        /// <summary>
        /// The picked curve's own end parameter, kept unchanged for comparison with HiParam.
        /// </summary>
        public double InputHiParam
        {
            get
            {
                return mInputHiVal;
            }
        }

        /// <summary>
        /// The nearest cutting parameter after the pick, or the curve's end parameter when none was
        /// found.
        /// </summary>
        public double HiParam
        {
            get
            {
                return mInferredHiVal;
            }
        }

        public Point3d HiPoint
        {
            get
            {
                return mInferredHiPoint;
            }
        }

        public double InputLoParam
        {
            get
            {
                return mInputLowVal;
            }
        }

        /// <summary>
        /// The nearest cutting parameter before the pick, or the curve's start parameter when none
        /// was found.
        /// </summary>
        public double LoParam
        {
            get
            {
                return mInferredLowVal;
            }
        }

        public Point3d LoPoint
        {
            get
            {
                return mInferredLowPoint;
            }
        }

        public ExtendType ExtendType
        {
            get { return mExtendType; }
        }

        public Point3d ExtendPoint
        {
            get { return mExtendPoint; }
        }

        public Point3d PointToReplace
        {
            get { return mPointToReplace; }
        }

        public Vector3d RotateVec
        {
            get { return mRotateVec; }
        }

        /// <summary>
        /// For arcs and ellipses, the angle from the replaced end to ExtendPoint. For lines and
        /// splines it stays at its starting full turn.
        /// </summary>
        public double ExtendAngle
        {
            get { return mAngleToExtendPoint; }
        }

        public Vector3d ExtendReferenceVector
        {
            get { return mExtendRefVec; }
        }

        #endregion


        /// <summary>
        /// Get the trimmed result.
        /// </summary>
        public NurbCurve3d GetTrimmedCurve(NurbCurve3d curve, double lowParam, double hiParam)
        {
            // Passes straight through to the helper and reads no field of this instance.
            return FICurveUtil.GetTrimmedCurve(curve, lowParam, hiParam);
        }

        /// <summary>
        /// Intersects the bounded picked curve with one compared curve and narrows the low and high
        /// trim limits around the pick.
        /// </summary>
        private void EvaluateTrim(SketchCurve compareSkCurve)
        {
            // Sketch curve types other than these four leave compareCurve null, and the call
            // returns without change.
            Curve3d compareCurve = null;
            if (compareSkCurve is SketchLine)
            {
                SketchLine sketchLine = (SketchLine)compareSkCurve;
                compareCurve = sketchLine.LineSeg3d;
            }
            else if (compareSkCurve is SketchCircArc)
            {
                SketchCircArc sketchConic = (SketchCircArc)compareSkCurve;
                compareCurve = sketchConic.CircArc3d;
            }
            else if (compareSkCurve is SketchEllipArc)
            {
                SketchEllipArc sketchConic = (SketchEllipArc)compareSkCurve;
                compareCurve = sketchConic.EllipArc3d;
            }
            else if (compareSkCurve is SketchSpline)
            {
                SketchSpline sketchSpline = (SketchSpline)compareSkCurve;
                compareCurve = sketchSpline.NurbCurve3d;
            }

            // Coincident geometry is skipped, since overlapping curves give no single cutting
            // points.
            if (compareCurve == null || Coincident(compareCurve))
                return;

            SketchIntersection skIntersection = new SketchIntersection(mOriginalCurve, compareCurve, Tol.defaultTol);
            skIntersection.doIntersection(true);
            int size = skIntersection.numIntPoints();
            if (size == 0)
                return;

            // Closed circle: hits are ranked by angle from the pick vector instead of by
            // parameter.
            if (mCircle != null)
            {
                bool bIntersected = false;
                for (int i = 0; i < size; i++)
                {
                    Point3d point = skIntersection.intPoint(i);
                    Vector3d targetVec = point - mCircle.center;

                    // The nearest hit turning about the normal becomes the high limit, and the
                    // nearest turning the other way becomes the low limit. A hit must be smaller
                    // by more than equalAngle to replace the current one.
                    double curAngle = mPickVec.angleTo(targetVec, mCircle.normal);
                    if (mCCWMinAngle - curAngle > Tol.defaultTol.equalAngle)
                    {
                        mCCWMinAngle = curAngle;

                        if(!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredHiVal = skIntersection.intParam1(i);
                        mInferredHiPoint = point;
                        bIntersected = true;
                    }

                    double curInvAngle = mPickVec.angleTo(targetVec, -mCircle.normal);
                    if (mCWMinAngle - curInvAngle > Tol.defaultTol.equalAngle)
                    {
                        mCWMinAngle = curInvAngle;

                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredLowVal = skIntersection.intParam1(i);
                        mInferredLowPoint = point;
                        bIntersected = true;
                    }
                }

                // With a single cutting point its two angles add up to a full turn. For example,
                // π/2 one way and 3π/2 the other give 2π, so the whole circle is removed.
                // Otherwise the arc between the two nearest hits is cut out.
                if (bIntersected)
                {
                    //Delete case, set the flag after elminated
                    if (System.Math.Abs(mCCWMinAngle + mCWMinAngle - System.Math.PI * 2.0) < Tol.defaultTol.equalAngle)
                        mTrimType = TrimType.eDelete;
                    else
                        mTrimType = TrimType.eMid;
                }
            }
            else if (mEllipse != null)
            {
                bool bIntersected = false;

                // The cross product of the axis directions gives the plane normal, which plays the
                // role of the circle normal here.
                Vector3d x = mEllipse.majorAxisDir;
                Vector3d y = mEllipse.minorAxisDir;
                Vector3d xy = x.crossProduct(y);

                for (int i = 0; i < size; i++)
                {
                    Point3d point = skIntersection.intPoint(i);

                    Vector3d targetVec = point - mEllipse.center;

                    double curAngle = mPickVec.angleTo(targetVec, xy);
                    if (mCCWMinAngle - curAngle > Tol.defaultTol.equalAngle)
                    {
                        mCCWMinAngle = curAngle;

                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredHiVal = skIntersection.intParam1(i);
                        mInferredHiPoint = point;
                        bIntersected = true;
                    }

                    double curInvAngle = mPickVec.angleTo(targetVec, -xy);
                    if (mCWMinAngle - curInvAngle > Tol.defaultTol.equalAngle)
                    {
                        mCWMinAngle = curInvAngle;
                        mInferredLowVal = skIntersection.intParam1(i);

                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredLowPoint = point;
                        bIntersected = true;
                    }

                }

                if (bIntersected)
                {
                    //Delete case, set the flag after elminated
                    if (System.Math.Abs(mCCWMinAngle + mCWMinAngle - System.Math.PI * 2.0) < Tol.defaultTol.equalAngle)
                        mTrimType = TrimType.eDelete;
                    else
                        mTrimType = TrimType.eMid;
                }
            }
            else if (mNurb != null)
            {
                // Closed spline: hits are ranked by parameter distance from the pick, wrapping
                // around through the interval's upper bound.
                bool bIntersected = false;
                for (int i = 0; i < size; i++)
                {
                    double param = skIntersection.intParam1(i);
                    // Forward distance from the pick. Example with interval [0,10] and pick 4: a
                    // hit at 7 gives 3, and a hit at 2 gives 2+6=8, so 7 becomes the high limit.
                    double InvDiff = param > mPickParam? param - mPickParam : param +(mNurb.interval.upper - mPickParam);
                    if (InvDiff < mCWDiff)
                    {
                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredHiVal = param;
                        mInferredHiPoint = mNurb.evalPoint(param);
                        mCWDiff = InvDiff;
                        bIntersected = true;
                    }

                    // Backward distance. In the same example, 2 gives 2 and 7 gives 4+3=7, so 2
                    // becomes the low limit.
                    double diff = param < mPickParam? mPickParam - param : mPickParam + (mNurb.interval.upper - param);
                    if(diff < mCCWDiff)
                    {
                        mInferredLowVal = param;

                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);


                        mInferredLowPoint = mNurb.evalPoint(param);
                        mCCWDiff = diff;
                        bIntersected = true;
                    }
                }

                // One cutting point makes the low and high limits equal, which is read as removing
                // the whole closed spline.
                if (bIntersected)
                {
                    //Delete case, set the flag after elminated
                    if (System.Math.Abs(mInferredHiVal - mInferredLowVal) < Tol.defaultTol.equalPoint) 
                        mTrimType = TrimType.eDelete;
                    else
                        mTrimType = TrimType.eMid;
                }
            }
            else
            {
                // Open curves: the low limit only rises toward the pick and the high limit only
                // falls toward it.
                bool bIntersected = false;
                for (int i = 0; i < size; i++)
                {
                    double curParam = skIntersection.intParam1(i);

                    // Brings parameters below the ellipse's start into the shifted range used for
                    // mPickParam.
                    if (mbAdjust2PI && curParam < mAdjustThreshold)
                        curParam += System.Math.PI * 2.0;

                    // A hit becomes the new low limit only if it is at or before the pick and
                    // above the current low by more than tolerance.
                    if (curParam - mInferredLowVal > Tol.defaultTol.equalPoint && curParam <= mPickParam)
                    {
                        mInferredLowVal = curParam;

                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);
                        mInferredLowPoint = skIntersection.intPoint(i);
                        bIntersected = true;
                    }
                    else if (mPickParam <= curParam && mInferredHiVal - curParam > Tol.defaultTol.equalPoint)
                    {
                        // Reached only when the hit is not a better low: it is at or after the
                        // pick and below the current high limit by more than tolerance.
                        if (!mCompareSKCurves.Contains(compareSkCurve))
                            mCompareSKCurves.Add(compareSkCurve);

                        mInferredHiVal = curParam;
                        mInferredHiPoint = skIntersection.intPoint(i);
                        bIntersected = true;
                    }
                }

                // Example on a segment with parameters 0 to 1 and the pick at 0.3. A hit at 0.6
                // alone keeps the low limit at 0 and gives eStart. Hits at 0.2 and 0.6 give eMid.
                // Hits at 0 and 1 give eDelete.
                if (bIntersected)
                {
                    //Delete case, set the flag after elminated
                    if (System.Math.Abs(mInferredLowVal - mInferredHiVal) < Tol.defaultTol.equalPoint) 
                        mTrimType = TrimType.eNone;
                    else
                    {
                        //Start case
                        if (System.Math.Abs(mInferredLowVal - mInputLowVal) < Tol.defaultTol.equalPoint &&
                            mInputHiVal - mInferredHiVal > Tol.defaultTol.equalPoint)
                            mTrimType = TrimType.eStart;
                        //End case
                        else if(mInferredLowVal - mInputLowVal > Tol.defaultTol.equalPoint &&
                            System.Math.Abs(mInferredHiVal - mInputHiVal) < Tol.defaultTol.equalPoint)
                            mTrimType = TrimType.eEnd;
                        //Middle case
                        else if (mInferredLowVal - mInputLowVal > Tol.defaultTol.equalPoint &&
                            mInputHiVal - mInferredHiVal > Tol.defaultTol.equalPoint)
                            mTrimType = TrimType.eMid;
                        else if (System.Math.Abs(mInferredLowVal - mInputLowVal) < Tol.defaultTol.equalPoint &&
                            System.Math.Abs(mInferredHiVal - mInputHiVal) < Tol.defaultTol.equalPoint)
                            mTrimType = TrimType.eDelete;
                    }
                }
            }
        }

        /// <summary>
        /// Intersects the unbounded form of the picked curve with one compared curve and keeps the
        /// nearest valid hit beyond the replaced end.
        /// </summary>
        private void EvaluateExtend(SketchCurve compareSkCurve)
        {
            //Don't extend close curve
            if (mOriginalCurve.isClosed())
                return;

            Curve3d compareCurve = null;
            if (compareSkCurve is SketchLine)
            {
                SketchLine sketchLine = (SketchLine)compareSkCurve;
                compareCurve = sketchLine.LineSeg3d;
            }
            else if (compareSkCurve is SketchCircArc)
            {
                SketchCircArc sketchConic = (SketchCircArc)compareSkCurve;
                compareCurve = sketchConic.CircArc3d;
            }
            else if (compareSkCurve is SketchEllipArc)
            {
                SketchEllipArc sketchConic = (SketchEllipArc)compareSkCurve;
                compareCurve = sketchConic.EllipArc3d;
            }
            else if (compareSkCurve is SketchSpline)
            {
                SketchSpline sketchSpline = (SketchSpline)compareSkCurve;
                compareCurve = sketchSpline.NurbCurve3d;
            }

            // Overlapping curves give no intersection points, so the compared curve's own end
            // points are offered as candidates instead. The method then returns without
            // intersecting.
            if (Coincident(compareCurve))
            {
                //Coincident Handling:
                //If the compare curve is the fully same curve with the origin, then directly extend to the vertex of compare curve;
                //If the origin curve extends from one curve to another, then extend to only one vertex fo the target curve.
                //No error message will be reported. It might not be perfect, but they are ignorable cases. 
                if (mOriginalCurve is LineSeg3d && compareCurve is LineSeg3d)
                {
                    // Only endpoints of the compared segment that lie off the picked segment can
                    // be reached by extending it.
                    LineSeg3d li = (LineSeg3d)mOriginalCurve;
                    LineSeg3d lj = (LineSeg3d)compareCurve;

                    if (!li.isOn(lj.start))
                        EvaluateExtendCandidatePoint(lj.start, compareSkCurve);
                        
                    if (!li.isOn(lj.end))
                        EvaluateExtendCandidatePoint(lj.end, compareSkCurve);

                }
                else if (mOriginalCurve is CircArc3d && compareCurve is CircArc3d)
                {
                    // A closed compared arc has no ends to extend to.
                    if (compareCurve.isClosed())
                        return;

                    CircArc3d ci = (CircArc3d)mOriginalCurve;
                    CircArc3d cj = (CircArc3d)compareCurve;

                    if (!ci.isOn(cj.startPoint))
                        EvaluateExtendCandidatePoint(cj.startPoint, compareSkCurve);

                    if (!ci.isOn(cj.endPoint))
                        EvaluateExtendCandidatePoint(cj.endPoint, compareSkCurve);
                }
                else if (mOriginalCurve is EllipArc3d && compareCurve is EllipArc3d)
                {
                    if (compareCurve.isClosed())
                        return;

                    //Seems Inventor sketch curve have the bug that isOn() is not accurate enough using the endAngle param
                    //Be more forgiving
                    EllipArc3d ei = (EllipArc3d)mOriginalCurve;
                    // The test uses angle parameters rather than points.
                    EllipArc3d ej = (EllipArc3d)compareCurve;

                    if(!ei.isOn(ej.startAngParam))
                        EvaluateExtendCandidatePoint(ej.evalPoint(ej.startAngParam), compareSkCurve);

                    if (!ei.isOn(ej.endAngParam))
                        EvaluateExtendCandidatePoint(ej.evalPoint(ej.endAngParam), compareSkCurve);
                }
                // Curve pairs of other types that count as coincident add no candidates here.
                return;
            }

            // The unbounded curve is used so that hits beyond the current end are returned.
            SketchIntersection inter = new SketchIntersection(mOriginalUnboundedCurve, compareCurve, Tol.defaultTol);
            inter.doIntersection(false);

            int size = inter.numIntPoints();
            if (size == 0)
                return;

            for (int i = 0; i < size; i++)
            {
                Point3d point = inter.intPoint(i);

                // Spline hits lie on the tangent line and are all tested. For the other curves,
                // hits already on the bounded curve are skipped, because the curve cannot extend
                // to them.
                if (mOriginalCurve is NurbCurve3d)
                    EvaluateExtendCandidatePoint(point, compareSkCurve);
                else if (!mOriginalCurve.isOn(point))
                    EvaluateExtendCandidatePoint(point, compareSkCurve);
            }
        }

        /// <summary>
        /// Keeps the candidate nearest to the replaced end, in the outward direction, and records
        /// the compared curve that supplied it.
        /// </summary>
        private void EvaluateExtendCandidatePoint(Point3d point, SketchCurve compareSkCurve)
        {
            if(mOriginalCurve is LineSeg3d)
            {
                Vector3d target = point - mPointToReplace;
                // Drops points behind the end being extended.
                if (target.dotProduct(mExtendRefVec) < 0)
                    return;

                double dis = mPointToReplace.distanceTo(point);
                // A point on the replaced end itself would not lengthen the curve.
                if (dis < Tol.defaultTol.equalPoint)
                    return;

                // Only a point closer by more than tolerance replaces the current one, so on a tie
                // the earlier point stays.
                if (mDistanceReplaceToExtend - dis > Tol.defaultTol.equalPoint)
                {
                    mExtendPoint = point;
                    mDistanceReplaceToExtend = dis;

                    if (!mCompareSKCurves.Contains(compareSkCurve))
                        mCompareSKCurves.Add(compareSkCurve);
                }
            }
            else if(mOriginalCurve is CircArc3d)
            {
                CircArc3d circArc = (CircArc3d)mOriginalCurve;
                Vector3d target = point - circArc.center;

                // Angle from the replaced end, turning outward. Example: an arc from 0 to π/2 with
                // the high end replaced has a gap of 3π/2. A hit at π lies π/2 away, so it becomes
                // the new extend point.
                double angle = mExtendRefVec.angleTo(target, mRotateVec);
                if(mAngleToExtendPoint - angle > Tol.defaultTol.equalAngle)
                {
                    mExtendPoint = point;
                    mAngleToExtendPoint = angle;

                    if (!mCompareSKCurves.Contains(compareSkCurve))
                        mCompareSKCurves.Add(compareSkCurve);
                }
            }
            else if(mOriginalCurve is EllipArc3d)
            {
                EllipArc3d ellipArc = (EllipArc3d)mOriginalCurve;
                Vector3d target = point - ellipArc.center;

                // Measured as a geometric angle about the centre, not as an ellipse parameter.
                double angle = mExtendRefVec.angleTo(target, mRotateVec);
                if(mAngleToExtendPoint - angle > Tol.defaultTol.equalAngle)
                {
                    mExtendPoint = point;
                    mAngleToExtendPoint = angle;

                    if (!mCompareSKCurves.Contains(compareSkCurve))
                        mCompareSKCurves.Add(compareSkCurve);

                }
            }
            else if(mOriginalCurve is NurbCurve3d)
            {
                // Same distance rule as for segments, along the spline's end tangent.
                Vector3d target = point - mPointToReplace;
                if (target.dotProduct(mExtendRefVec) < 0)
                    return;

                double dis = mPointToReplace.distanceTo(point);
                if (dis < Tol.defaultTol.equalPoint)
                    return;

                if (mDistanceReplaceToExtend - dis > Tol.defaultTol.equalPoint)
                {
                    mExtendPoint = point;
                    mDistanceReplaceToExtend = dis;

                    if (!mCompareSKCurves.Contains(compareSkCurve))
                        mCompareSKCurves.Add(compareSkCurve);
                }
            }
        }

        /// <summary>
        /// Tells whether two curves of the same kind lie on the same underlying geometry. Pairs of
        /// different kinds always give false.
        /// </summary>
        private bool Coincident(Curve3d compareCurve)
        {
            if(mOriginalCurve is LineSeg3d && compareCurve is LineSeg3d)
            {
                LineSeg3d li = (LineSeg3d)mOriginalCurve;
                LineSeg3d lj = (LineSeg3d)compareCurve;

                // Segments count as coincident when they lie on one line, even if they do not
                // overlap.
                if (li.isColinearTo(lj, Tol.defaultTol))
                    return true;
            }
            else if (mOriginalCurve is CircArc3d && compareCurve is CircArc3d)
            {
                CircArc3d ci = (CircArc3d)mOriginalCurve;
                CircArc3d cj = (CircArc3d)compareCurve;

                Point3d centerPoint = ci.center;

                // Circular arcs match when their centre and radius agree within point tolerance.
                if (centerPoint.distanceTo(cj.center) < Tol.defaultTol.equalPoint)
                {
                    if (System.Math.Abs(ci.radius - cj.radius) < Tol.defaultTol.equalPoint)
                    {
                        return true;
                    }
                }
            }
            else if (mOriginalCurve is EllipArc3d && compareCurve is EllipArc3d)
            {
                EllipArc3d ei = (EllipArc3d)mOriginalCurve;
                EllipArc3d ej = (EllipArc3d)compareCurve;

                if (ei.center.distanceTo(ej.center) < Tol.defaultTol.equalPoint)
                {
                    // Elliptical arcs match when their centre and both axis vectors agree within
                    // point tolerance.
                    Vector3d majorAxisDiff = ei.majorAxis - ej.majorAxis;

                    if (majorAxisDiff.length() < Tol.defaultTol.equalPoint)
                    {
                        if ((ei.minorAxis - ej.minorAxis).length() < Tol.defaultTol.equalPoint)
                        {
                            return true;
                        }
                    }
                }
            }
            else if (mOriginalCurve is NurbCurve3d && compareCurve is NurbCurve3d)
            {
                NurbCurve3d ni = (NurbCurve3d)mOriginalCurve;
                NurbCurve3d nj = (NurbCurve3d)compareCurve;

                // Splines match only through the library's Equals on the two curve objects.
                if (ni.Equals(nj))
                    return true;
            }

            return false;
        }
    }
}
