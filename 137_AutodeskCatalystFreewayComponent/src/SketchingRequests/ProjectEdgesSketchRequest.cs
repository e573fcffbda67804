/*
 * Turns curves and points that already lie in the sketch plane into projected sketch entities and
 * records them in one creation transaction. Execute walks ProjectedCurves and maps each supported
 * curve type to a sketch curve. Every endpoint, center and spline end goes through
 * FetchExistingSketchPoint, which reuses a projected sketch point within point tolerance before it
 * creates a new one. Execute then adds the standalone ProjectedPoints that have no matching
 * projected point. Callers set ProjectedCurves, ProjectedPoints and, for splines tied to a body
 * edge, EdgeInfo and SelectionPathNetTransform before Execute, then read the results from
 * ProjectedSketchCurves and ProjectedSketchPoints.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class ProjectEdgesSketchRequest : SketchingRequest
    {
        private List<Point3d> mProjectedPoints;
        private List<Curve3d> mProjectedCurves;
        /// <summary>
        /// These two lists start empty and Execute only appends to them; they hold what was newly
        /// created, not everything that was projected.
        /// </summary>
        private List<SketchCurve> mProjectedSketchCurves = new List<SketchCurve>();
        private List<SketchPoint> mProjectedSketchPoints = new List<SketchPoint>();
        private FreewayProviderInformationForEdge mEdgeInfo;
        /// <summary>
        /// Defaults to identity and is only used when building edge-linked splines from EdgeInfo.
        /// </summary>
        private Matrix3d mSelectionPathNetTransform = Matrix3d.Identity;

        public List<Point3d> ProjectedPoints
        {
            get { return mProjectedPoints; }
            set { mProjectedPoints = value; }
        }

        public List<Curve3d> ProjectedCurves
        {
            get { return mProjectedCurves; }
            set { mProjectedCurves = value; }
        }

        public List<SketchCurve> ProjectedSketchCurves
        {
            get { return mProjectedSketchCurves; }
        }

        public List<SketchPoint> ProjectedSketchPoints
        {
            get { return mProjectedSketchPoints; }
        }

        public FreewayProviderInformationForEdge EdgeInfo
        {
            set { mEdgeInfo = value; }
        }

        public Matrix3d SelectionPathNetTransform
        {
            set { mSelectionPathNetTransform = value; }
        }

        public ProjectEdgesSketchRequest(SketchRequestData reqData) : base(reqData) { }

        /// <summary>
        /// Linear scan of the sketch's points in which only points flagged IsProjected qualify, and
        /// the first one whose distance to point is strictly below the equal-point tolerance wins.
        /// Returns null when the sketch has no points or none of them match.
        /// </summary>
        private SketchPoint FindProjectedSketchPoint(Point3d point)
        {
            SketchPoint projectedPoint = null;
            SketchPoints skPts = Sketch.Points;
            if ((skPts != null) && (skPts.Count > 0))
            {
                foreach (SketchPoint sketchPoint in skPts)
                {
                    if (sketchPoint.IsProjected)
                    {
                        if (sketchPoint.Position.distanceTo(point) < Tol.defaultTol.equalPoint)
                        {
                            projectedPoint = sketchPoint;
                            break;
                        }
                    }
                }
            }

            return projectedPoint;
        }

        /// <summary>
        /// Used for every endpoint and center, so projected curves that meet an existing projected
        /// point share that point object; a new point is created and flagged projected only when no
        /// match is found.
        /// </summary>
        private SketchPoint FetchExistingSketchPoint(Point3d pt)
        {
            SketchPoint wskPt = FindProjectedSketchPoint(pt);
            if (wskPt == null)
            {
                wskPt = new SketchPoint(pt, Sketch);
                wskPt.IsProjected = true;
            }
            return wskPt;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // When ProjectedCurves is null, nothing is created here, and the final check then
            // finds both result lists empty.
            if (mProjectedCurves != null)
            {
                SketchCurve sketchCurve;
                foreach (Curve3d projectedCurve in mProjectedCurves)
                {
                    sketchCurve = null;

                    // Curve types other than the four handled here leave sketchCurve null and are
                    // skipped without error.
                    if (projectedCurve is LineSeg3d)
                    {
                        LineSeg3d lineSeg = projectedCurve as LineSeg3d;
                        sketchCurve = new SketchLine(FetchExistingSketchPoint(lineSeg.start), FetchExistingSketchPoint(lineSeg.end));
                    }
                    else if (projectedCurve is CircArc3d)
                    {
                        CircArc3d circArc = projectedCurve as CircArc3d;
                        // A closed arc is a full circle, so only center, normal and radius are
                        // used and no start or end points are fetched.
                        if (circArc.isClosed())
                        {
                            sketchCurve = new SketchCircArc(FetchExistingSketchPoint(circArc.center), circArc.normal, circArc.radius);
                        }
                        else
                        {
                            // Orients open arcs by the constrained plane's normal. When the arc
                            // normal does not match it, negating the normal and swapping start and
                            // end describes the same arc in the plane's orientation.
                            if (circArc.normal.isEqualTo(mRequestData.ConstrainedPlane.normal, Tol.defaultTol))
                            {
                                sketchCurve = new SketchCircArc(FetchExistingSketchPoint(circArc.center), circArc.normal, FetchExistingSketchPoint(circArc.startPoint), FetchExistingSketchPoint(circArc.endPoint));
                            }
                            else
                            {
                                sketchCurve = new SketchCircArc(FetchExistingSketchPoint(circArc.center), -circArc.normal, FetchExistingSketchPoint(circArc.endPoint), FetchExistingSketchPoint(circArc.startPoint));
                            }
                        }
                    }
                    else if (projectedCurve is EllipArc3d)
                    {
                        EllipArc3d ellipArc = projectedCurve as EllipArc3d;
                        if (ellipArc.isClosed())
                        {
                            sketchCurve = new SketchEllipArc(FetchExistingSketchPoint(ellipArc.center), ellipArc.majorAxis, ellipArc.minorAxis);
                        }
                        else
                        {
                            // The ends are read through ref arguments; the origin is only their
                            // initial value.
                            Point3d startPt = Point3d.kOrigin;
                            Point3d endPt = Point3d.kOrigin;
                            ellipArc.hasStartPoint(ref startPt);
                            ellipArc.hasEndPoint(ref endPt);
                            sketchCurve = new SketchEllipArc(FetchExistingSketchPoint(ellipArc.center), ellipArc.majorAxis, ellipArc.minorAxis, FetchExistingSketchPoint(startPt), FetchExistingSketchPoint(endPt));
                        }
                    }
                    else if (projectedCurve is NurbCurve3d)
                    {
                        NurbCurve3d nurbCurve = projectedCurve as NurbCurve3d;
                        List<SketchPoint> skPoints = new List<SketchPoint>();

                        SketchPoint startPoint = null;
                        SketchPoint endPoint = null;

                        // For a closed NURBS curve no end points are fetched, so startPoint and
                        // endPoint stay null and skPoints stays empty.
                        if (!nurbCurve.isClosed())
                        {
                            Point3d startPt = new Point3d();
                            Point3d endPt = new Point3d();
                            nurbCurve.hasStartPoint(ref startPt);
                            nurbCurve.hasEndPoint(ref endPt);

                            startPoint = FetchExistingSketchPoint(startPt);
                            endPoint = FetchExistingSketchPoint(endPt);

                            skPoints.Add(startPoint);
                            skPoints.Add(endPoint);
                        }

                        // With edge info the spline is linked to the edge ID and the selection
                        // path's net transform and takes the possibly null end points. Otherwise
                        // it is built from the curve and the collected end-point list.
                        if (mEdgeInfo != null)
                        {
                            sketchCurve = new SketchSpline(Sketch, nurbCurve, mEdgeInfo.mEdgeID, mSelectionPathNetTransform, startPoint, endPoint);
                        }
                        else
                        {
                            sketchCurve = new SketchSpline(Sketch, nurbCurve, skPoints, false);
                        }
                    }

                    if (sketchCurve != null)
                    {
                        // Each created curve is flagged projected, matching the points fetched for
                        // it.
                        sketchCurve.IsProjected = true;
                        mProjectedSketchCurves.Add(sketchCurve);
                    }
                }

                SketchPoint projectedPoint;
                // Points that already exist as projected points are skipped and not reported; only
                // newly created points are added to ProjectedSketchPoints.
                foreach (Point3d point in mProjectedPoints)
                {
                    projectedPoint = FindProjectedSketchPoint(point);

                    if (projectedPoint == null)
                    {
                        projectedPoint = new SketchPoint(point, Sketch);
                        projectedPoint.IsProjected = true;
                        mProjectedSketchPoints.Add(projectedPoint);
                    }
                }
            }

            // One CreateCurvesTransaction covers the whole batch, and none is issued when nothing
            // new was made.
            if (mProjectedSketchCurves.Count > 0 || mProjectedSketchPoints.Count > 0)
            {
                new CreateCurvesTransaction(FreewayDocument, mProjectedSketchCurves, mProjectedSketchPoints);
            }
        }

    }
}
