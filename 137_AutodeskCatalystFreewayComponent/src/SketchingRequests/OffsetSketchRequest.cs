/*
 * Turns caller-supplied offset curves into sketch entities and commits them in a single
 * CreateCurvesTransaction. OffsetCurves must be set before Execute; foreach over a null list
 * throws. Endpoints go through FetchExistingSketchPoint, so an offset curve that ends where a
 * sketch point already sits shares that point rather than getting a duplicate. Lines, circular
 * arcs, elliptical arcs and NURBS curves are handled. A curve of any other type produces no sketch
 * curve and is dropped. The results are appended to OffsetSketchCurves, which callers read after
 * Execute.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class OffsetSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Input geometry; it has no default and must be assigned through OffsetCurves.
        /// </summary>
        private List<Curve3d> mOffsetCurves;
        /// <summary>
        /// Starts empty and is filled only by Execute. Each call appends, so a second Execute adds
        /// a second set of curves.
        /// </summary>
        private List<SketchCurve> mOffsetSketchCurves = new List<SketchCurve>();

        public OffsetSketchRequest(SketchRequestData reqData) : base(reqData) { }

        #region Properties

        public List<Curve3d> OffsetCurves
        {
            get
            {
                return this.mOffsetCurves;
            }
            set
            {
                this.mOffsetCurves = value;
            }
        }

        public List<SketchCurve> OffsetSketchCurves
        {
            get
            {
                return this.mOffsetSketchCurves;
            }
        }
        #endregion

        public override void Execute(ref FreewayStatus status)
        {
            // Create SketchCurves from offsetCurves
            foreach (Curve3d curve in this.mOffsetCurves)
            {
                // start and end sketch pts are created to sketch curves
                SketchCurve sketchCurve = null;
                // Dispatch is by runtime type. sketchCurve stays null for unhandled types and is
                // skipped further down.
                if (curve is LineSeg3d)
                {
                    LineSeg3d lineCurve = curve as LineSeg3d;
                    sketchCurve = new SketchLine( FetchExistingSketchPoint( lineCurve.start ),
                        FetchExistingSketchPoint( lineCurve.end ) );
                }
                else if (curve is CircArc3d)
                {
                    // create sketch circle or arc
                    CircArc3d circCurve = curve as CircArc3d;
                    SketchPoint centerSketchPts = null;
                    // With UseNewSketchConstraint on, the center is always a fresh point, even
                    // when a sketch point already sits at that position. With it off, an existing
                    // center is reused.
                    if (Sketch.UseNewSketchConstraint)
                    {
                        centerSketchPts = new SketchPoint(circCurve.center, this.Sketch);
                    }
                    else
                    {
                        centerSketchPts = FetchExistingSketchPoint(circCurve.center);
                    }

                    // sketchcircle
                    if (circCurve.isClosed())
                    {
                        // A closed arc becomes a full circle defined only by center, normal and
                        // radius, so no endpoint points are fetched.
                        sketchCurve = new SketchCircArc(centerSketchPts,
                                                                circCurve.normal,
                                                                circCurve.radius);
                    }
                    else 
                    {
                        Point3d start = Point3d.kOrigin;
                        Point3d end = Point3d.kOrigin;

                        // Open arcs are always built around the constrained plane's normal. When
                        // the curve's own normal does not match that normal within the default
                        // tolerance, start and end are passed in swapped order.
                        if (circCurve.normal.isEqualTo(this.mRequestData.ConstrainedPlane.normal, Tol.defaultTol))
                        {
                            sketchCurve = new SketchCircArc(centerSketchPts,
                                this.mRequestData.ConstrainedPlane.normal, FetchExistingSketchPoint(circCurve.startPoint),
                                FetchExistingSketchPoint(circCurve.endPoint));
                        }
                        else
                        {
                            sketchCurve = new SketchCircArc(centerSketchPts,
                                this.mRequestData.ConstrainedPlane.normal, FetchExistingSketchPoint(circCurve.endPoint),
                                FetchExistingSketchPoint(circCurve.startPoint));
                        }
                    }
                }
                else if (curve is EllipArc3d)
                {
                    // create sketch ellipse or elliptical arc
                    EllipArc3d ellipticalCurve = curve as EllipArc3d;
                    SketchPoint centerSketchPts = null;
                    if (Sketch.UseNewSketchConstraint)
                    {
                        centerSketchPts = new SketchPoint(ellipticalCurve.center, this.Sketch);
                    }
                    else
                    {
                        centerSketchPts = FetchExistingSketchPoint(ellipticalCurve.center);
                    }

                    // sketchellipse
                    if (ellipticalCurve.isClosed())
                    {
                        // A closed ellipse needs only its center and axes, with no endpoint
                        // points.
                        sketchCurve = new SketchEllipArc(centerSketchPts,
                                                                ellipticalCurve.majorAxis,
                                                                ellipticalCurve.minorAxis);
                    }
                    else 
                    {
                        Point3d start = Point3d.kOrigin;
                        Point3d end = Point3d.kOrigin;
                        // The start and end positions are filled by reference and then looked up
                        // as sketch points.
                        ellipticalCurve.hasStartPoint(ref start);
                        ellipticalCurve.hasEndPoint(ref end);
                        sketchCurve = new SketchEllipArc(centerSketchPts,
                                                                ellipticalCurve.majorAxis,
                                                                ellipticalCurve.minorAxis,
                                                                FetchExistingSketchPoint(start),
                                                                FetchExistingSketchPoint(end));
                    }
                }
                else if (curve is NurbCurve3d)
                {
                    // create a sketch spline from the offset curve
                    NurbCurve3d offsetCurve = curve as NurbCurve3d;
                    List<SketchPoint> sketchPts = new List<SketchPoint>();
                    SketchPoint start = null;
                    SketchPoint end = null;

                    // A closed spline gets an empty point list. An open one gets exactly two
                    // points, its start and its end.
                    if (offsetCurve.isClosed() == false)
                    {
                        Point3d curveStart = default(Point3d);
                        Point3d curveEnd = default(Point3d);
                        offsetCurve.hasStartPoint(ref curveStart);
                        offsetCurve.hasEndPoint(ref curveEnd);
                        start = FetchExistingSketchPoint(curveStart);
                        end = FetchExistingSketchPoint(curveEnd);
                        // The flag is set on whatever point the lookup returns, so a point already
                        // in the sketch is marked projected as well.
                        start.IsProjected = true;
                        end.IsProjected = true;
                        sketchPts.Add(start);
                        sketchPts.Add(end);
                    }

                    sketchCurve = new SketchSpline(Sketch, offsetCurve, sketchPts, true);
                }

                // Store the sketch curve
                if (null != sketchCurve)
                {
                    // Only curves actually built are kept, so the list can be shorter than
                    // OffsetCurves.
                    this.mOffsetSketchCurves.Add(sketchCurve);
                }
            }

            // Run transaction to create curves
            if (this.mOffsetSketchCurves.Count > 0)
            {
                // When no input curve produced a sketch curve, no transaction is created.
                CreateCurvesTransaction curveTrans = new CreateCurvesTransaction(this.FreewayDocument, this.mOffsetSketchCurves);
            }
        }

        /// <summary>
        /// This will look to see if there is already a sketchpoint in the sketch context, if there is 
        /// it will return that one, but if not it will create a new one
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private SketchPoint FetchExistingSketchPoint(Point3d position)
        {
            // The sketch is searched for a point at this position first, and a new point is made
            // only if none is found.
            SketchPoint pt = this.Sketch.GetSketchPointForPosition(position);
            if (null == pt)
            {
                pt = new SketchPoint(position, this.Sketch);
            }

            return pt;
        }
    }
}
