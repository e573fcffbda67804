/*
 * Imports 2D geometry from an AutoCAD drawing file into the document's active sketch. Execute
 * loads the file's curves and drawing plane, rebuilds each line, circular arc, ellipse arc and
 * spline as a copy lying on that plane, and, when the plane faces neither the sketch normal nor
 * world Z, rotates the copies onto the XY plane. Each flattened curve then becomes a sketch curve
 * whose centre, end and fit points reuse existing sketch points where found, with newly made
 * points kept in mPointList. Curves go to a CreateCurvesTransaction; SketchGeometries exposes the
 * curves followed by the new points.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class PasteAutoCAD2DGeomSketchRequest : Request
    {
        /// <summary>
        /// Private member variables that are optional for construction
        /// </summary>

        FreewayDocument mDocument = null;

        /// <summary>
        /// Only the document is checked in the constructor; the path is passed to the loader as
        /// given.
        /// </summary>
        string mAutoCADFilePath = string.Empty;

        /// <summary>
        /// Filled by Execute with the created sketch curves first and the newly made sketch points
        /// after them.
        /// </summary>
        List<SketchGeometry> mSketchGeometries = new List<SketchGeometry>();

        /// <summary>
        /// Holds only points that FetchExistingSketchPoint had to create, not ones found in the
        /// sketch.
        /// </summary>
        List<SketchPoint> mPointList = new List<SketchPoint>();

        /// <summary>
        /// This constructor is for use when the sketch request must be placed inside
        /// of a Transaction and put into the TransactionManager.
        /// </summary>
        public PasteAutoCAD2DGeomSketchRequest(FreewayDocument document, string filePath)
        {
            if (document == null)
                throw new ArgumentException("Parameter document cannot be null");

            this.mDocument = document;
            this.mAutoCADFilePath = filePath;
        }

        #region UserDefinedProperties

        /// <summary>
        /// Our document that is being affected by this request
        /// </summary>
        public FreewayDocument FreewayDocument
        {
            get { return this.mDocument; }
        }

        /// <summary>
        /// Helper function to return the active sketch from the document
        /// </summary>
        public Sketch ActiveSketch
        {
            // Read through the document on every access, so Execute needs an active sketch to
            // exist when it runs.
            get { return this.FreewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch; }
        }

        public List<SketchGeometry> SketchGeometries
        {
            get { return mSketchGeometries; }
        }

        #endregion

        private void UpdateSketchGraphics()
        {
            if (ActiveSketch != null)
            {
                TypedPathedObject<IDisplayNode, IDisplayNode> path
                    = new TypedPathedObject<IDisplayNode, IDisplayNode>(this.ActiveSketch);
                // Asks the sketch's graphics factory to rebuild its display before the document is
                // redrawn; with no active sketch nothing happens.
                path.Object.GraphicsFactory.Update(new DisplayNodeGraphicsFactoryUpdateRequest(path));
                FreewayDocument.Draw();
            }
        }

        #region sketch creation
        /// <summary>
        /// Lets curves that meet at a position reuse a point already in the sketch there; only when
        /// none is found is a new point made and remembered.
        /// </summary>
        SketchPoint FetchExistingSketchPoint(Point3d position)
        {
            SketchPoint point = ActiveSketch.GetSketchPointForPosition(position);
            if (point == null)
            {
                point = new SketchPoint(position, ActiveSketch);
                mPointList.Add(point);
            }
            return point;
        }
     
        #endregion // sketch creation

        /// <summary>
        /// Runs in three stages: load, flatten and optionally rotate, then build sketch curves.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            List<Curve3d> curves = new List<Curve3d>();
            Plane sketchDwgPlane = new Plane();

            // The loader fills curves and sketchDwgPlane by reference; Execute carries on after it
            // whatever status it reports.
            FIDwg.FIRealDwg.LoadDWG(mAutoCADFilePath, ref curves, ref sketchDwgPlane, ref status);

            Plane XYPlane = new Plane(Point3d.kOrigin, Vector3d.kAxisZ);
            double angle = 0.0;
            Vector3d vAxis = Vector3d.kZeroVec;
            Point3d origin = Point3d.kOrigin;
            bool bSetupProjection = false;
            // Rotation is set up only when the drawing plane's normal matches neither the sketch
            // plane normal nor world Z within default tolerance.
            if (!sketchDwgPlane.normal.isEqualTo(ActiveSketch.Grid.SketchPlane.normal, Tol.defaultTol))
            {
                if (!sketchDwgPlane.normal.isEqualTo(XYPlane.normal, Tol.defaultTol))
                {
                    bSetupProjection = true;
                    // The line where the XY plane meets the drawing plane supplies the pivot point
                    // and axis, e.g. a drawing plane with normal +Y meets XY along the X axis.
                    Line3d tempRay = XYPlane.Intersection(sketchDwgPlane);
                    origin = tempRay.pointOnLine;
                    vAxis = tempRay.direction;
                    // The angle from the drawing normal to Z about that axis is the turn that lays
                    // the drawing plane onto XY, e.g. a quarter turn for the +Y case.
                    angle = sketchDwgPlane.normal.angleTo(XYPlane.normal, vAxis);
                }
            }

            // Capacity is only a hint; dropped lines leave fewer entries than input curves.
            List<Curve3d> flattenedCurves = new List<Curve3d>(curves.Count);
            foreach (Curve3d curve in curves)
            {
                Curve3d rcurve = null;
                if (curve is LineSeg3d)
                {
                    // if the linesegment isn't aligned with the sketch 
                    // collapse onto sketch
                    LineSeg3d line = curve as LineSeg3d;
                    Point3d startPt = Point3d.kOrigin;
                    Point3d endPt = Point3d.kOrigin;
                    line.hasStartPoint(ref startPt);
                    line.hasEndPoint(ref endPt);
                    // A line is projected only if an endpoint lies off the drawing plane; on-plane
                    // lines are copied as they are.
                    if (!sketchDwgPlane.isOn(startPt) || !sketchDwgPlane.isOn(endPt))
                    {
                        // projection required
                        ProjectionUtil.ProjectPoint3d(startPt, sketchDwgPlane, out startPt);
                        // A line perpendicular to the plane collapses to a point, e.g. (0,0,0) to
                        // (0,0,5) onto XY, and the check below drops it.
                        ProjectionUtil.ProjectPoint3d(endPt, sketchDwgPlane, out endPt);

                        // Check the start and end point of the line if the are the same physical points
                        // then we don't need to add the lines, leave it out
                        if (startPt.isEqualTo(endPt, Tol.defaultTol))
                            continue;
                    }

                    // create the line
                    rcurve = new LineSeg3d(startPt, endPt);
                }
                else if (curve is CircArc3d)
                {
                    CircArc3d arc = curve as CircArc3d;
                    bool bArcAligned = true;
                    // A circular arc counts as aligned only if its centre is on the plane and its
                    // normal is parallel to the plane normal.
                    if (sketchDwgPlane.isOn(arc.center)
                        && sketchDwgPlane.normal.isParallelTo(arc.normal, Tol.defaultTol))
                    {
                        // its fine, arc is aligned with sketch
                    }
                    else
                    {
                        // arc isn't aligned with sketch
                        bArcAligned = false;
                    }

                    // A full circle needs no angles, so it is rebuilt from centre, plane normal
                    // and radius alone.
                    if (arc.isClosed())
                    {
                        Point3d pt = arc.center;
                        if (!bArcAligned)
                        {
                            ProjectionUtil.ProjectPoint3d(arc.center, sketchDwgPlane, out pt);
                        }
                        rcurve = new CircArc3d(pt, sketchDwgPlane.normal, arc.radius);
                    }
                    else if (bArcAligned)
                    {
                        // An aligned open arc is copied unchanged.
                        rcurve = new CircArc3d(arc);
                    }
                    else
                    {
                        // An unaligned open arc keeps its radius and angles but is redrawn in the
                        // plane's U/V frame around the projected centre.
                        Point3d center;
                        ProjectionUtil.ProjectPoint3d(arc.center, sketchDwgPlane, out center);

                        // Now we need to get the start 
                        Vector3d vU = sketchDwgPlane.directionU.normal();
                        Vector3d vV = sketchDwgPlane.directionV.normal();
                        // With radius 2, start angle 0 and end angle π/2, the start lands at
                        // centre+2U and the end at centre+2V.
                        Point3d startPt3 = center + (arc.radius * (Math.Cos(arc.startAng) * vU + Math.Sin(arc.startAng) * vV));
                        Point3d endPt3 = center + (arc.radius * (Math.Cos(arc.endAng) * vU + Math.Sin(arc.endAng) * vV));

                        // now re-orient the arc
                        Vector3d vStart = startPt3 - center;

                        // compute new angle between
                        double newAngle = vStart.angleTo(endPt3 - center, sketchDwgPlane.normal);

                        // The new arc starts along vStart and sweeps newAngle about the plane
                        // normal, e.g. π/2 for the example when U×V points along that normal.
                        rcurve = new CircArc3d(center, sketchDwgPlane.normal, vStart, arc.radius,
                            0.0, newAngle);
                    }
                }
                else if (curve is EllipArc3d)
                {
                    EllipArc3d ellipArc = curve as EllipArc3d;
                    bool ellipArcAligned = true;
                    // The ellipse normal is taken as the cross product of its major and minor axis
                    // directions.
                    if (sketchDwgPlane.isOn(ellipArc.center)
                        && sketchDwgPlane.normal.isParallelTo(ellipArc.majorAxisDir.crossProduct(ellipArc.minorAxisDir), Tol.defaultTol))
                    {
                        // its fine, arc is aligned with sketch
                    }
                    else
                    {
                        ellipArcAligned = false;
                    }

                    // A closed ellipse has no end parameters, so only centre and axes are rebuilt.
                    if (ellipArc.isClosed())
                    {
                        Point3d center = ellipArc.center;
                        Vector3d vMajor = ellipArc.majorAxis;
                        Vector3d vMinor = ellipArc.minorAxis;
                        if (!ellipArcAligned)
                        {
                            ProjectionUtil.ProjectPoint3d(ellipArc.center, sketchDwgPlane, out center);
                            // Unaligned axes keep their lengths but are laid along U and V,
                            // discarding the ellipse's in-plane rotation.
                            vMajor = sketchDwgPlane.directionU.normal() * ellipArc.majorAxisLen;
                            vMinor = sketchDwgPlane.directionV.normal() * ellipArc.minorAxisLen;
                        }
                        // An aligned closed ellipse keeps its original major and minor axis vectors;
                        // otherwise the axes are laid along the plane's U/V directions.
                        rcurve = new EllipArc3d(center, vMajor, vMinor);
                    }
                    else if (ellipArcAligned)
                    {
                        // An aligned open ellipse arc is copied unchanged.
                        rcurve = new EllipArc3d(ellipArc);
                    }
                    else
                    {
                        // Endpoints are rebuilt from the original parameters on the U/V-aligned
                        // ellipse, then converted back to parameters of that ellipse.
                        Point3d center;
                        ProjectionUtil.ProjectPoint3d(ellipArc.center, sketchDwgPlane, out center);

                        // Now we need to get the start 
                        Vector3d vMajor = sketchDwgPlane.directionU.normal() * ellipArc.majorAxisLen;
                        Vector3d vMinor = sketchDwgPlane.directionV.normal() * ellipArc.minorAxisLen;
                        Point3d startPt3 = center + (vMajor * Math.Cos(ellipArc.startAngParam) + vMinor * Math.Sin(ellipArc.startAngParam));
                        Point3d endPt3 = center + (vMajor * Math.Cos(ellipArc.endAngParam) + vMinor * Math.Sin(ellipArc.endAngParam));

                        // compute the start and end parameters on the re-oriented ellipse
                        double minorParam = EllipArc3d.decomposePointIntoAngParam(center, vMajor, vMinor, startPt3);
                        // Despite the names, the first value is the start parameter and this one
                        // the end parameter of the new arc.
                        double maxorParam = EllipArc3d.decomposePointIntoAngParam(center, vMajor, vMinor, endPt3);
                        rcurve = new EllipArc3d(center, vMajor, vMinor, minorParam, maxorParam);
                    }
                }
                else if (curve is NurbCurve3d)
                {
                    NurbCurve3d spline = curve as NurbCurve3d;
                    bool bSplineAligned = true;
                    // The spline counts as aligned only if every control point is on the plane;
                    // the first off-plane point ends the check.
                    for (int i = 0; i < spline.controlPoints.Count; ++i)
                    {
                        Point3d controlPt = spline.controlPoints[i];
                        if (!sketchDwgPlane.isOn(controlPt))
                        {
                            bSplineAligned = false;
                            break;
                        }
                    }

                    if (bSplineAligned)
                    {
                        rcurve = new NurbCurve3d(spline);
                    }
                    else
                    {
                        Entity3d entity;
                        // The projection returns a general entity; if it is not a NurbCurve3d,
                        // rcurve is left null.
                        ProjectionUtil.ProjectNurbCurve3d(spline, sketchDwgPlane, out entity);
                        rcurve = entity as NurbCurve3d;
                    }
                }
                // When a rotation is applied, splines are rotated like every other curve,
                // using the projected copy.
                if (bSetupProjection)
                {
                    // Curves of any type other than these four leave rcurve null; without rotation
                    // that null is appended and later matches no branch, so nothing is created.
                    if (curve is NurbCurve3d)
                    {
                        NurbCurve3d spline = rcurve as NurbCurve3d;
                        flattenedCurves.Add(spline.rotateBy(angle, vAxis, origin) as Curve3d);
                    }
                    else
                    {
                        flattenedCurves.Add(rcurve.rotateBy(angle, vAxis, origin) as Curve3d);
                    }
                }
                else
                {
                    // Without rotation the curves stay on the drawing plane as projected.
                    flattenedCurves.Add(rcurve);
                }
            }

            // Each flattened curve becomes one sketch curve, with its defining points fetched so
            // coincident points are shared.
            foreach (Curve3d curve in flattenedCurves)
            {
                // Now we're going to create them in current sketch
                // we will be looking for coincident sketch points
                SketchCurve sketchCurve = null;
                // A line uses its two endpoints as sketch points.
                if (curve is LineSeg3d)
                {
                    LineSeg3d line = curve as LineSeg3d;
                    Point3d startPt = Point3d.kOrigin;
                    Point3d endPt = Point3d.kOrigin;
                    line.hasStartPoint(ref startPt);
                    line.hasEndPoint(ref endPt);
                    SketchPoint startSketchPt = FetchExistingSketchPoint(startPt);
                    SketchPoint endSketchPt = FetchExistingSketchPoint(endPt);

                    // create the line
                    sketchCurve = new SketchLine(startSketchPt, endSketchPt);
                }
                else if (curve is CircArc3d)
                {
                    CircArc3d arc = curve as CircArc3d;
                    // A closed circle needs only its centre point; an open arc also needs its
                    // start and end points.
                    if (arc.isClosed())
                    {
                        Point3d center = arc.center;
                        sketchCurve = new SketchCircArc(FetchExistingSketchPoint(center), arc.normal, arc.radius);
                    }
                    else
                    {
                        Point3d startPt = arc.startPoint;
                        Point3d endPt = arc.endPoint;
                        sketchCurve = new SketchCircArc(FetchExistingSketchPoint(arc.center), arc.normal,
                            FetchExistingSketchPoint(startPt), FetchExistingSketchPoint(endPt));
                    }
                }
                else if (curve is EllipArc3d)
                {
                    EllipArc3d arc = curve as EllipArc3d;
                    // Ellipses follow the same rule: centre only when closed, centre plus
                    // endpoints when open.
                    if (arc.isClosed())
                    {
                        Point3d center = arc.center;
                        sketchCurve = new SketchEllipArc(FetchExistingSketchPoint(center), arc.majorAxis, arc.minorAxis);
                    }
                    else
                    {
                        Point3d startPt = Point3d.kOrigin;
                        Point3d endPt = Point3d.kOrigin;
                        arc.hasStartPoint(ref startPt);
                        arc.hasEndPoint(ref endPt);
                        sketchCurve = new SketchEllipArc(FetchExistingSketchPoint(arc.center),
                            arc.majorAxis,
                            arc.minorAxis,
                            FetchExistingSketchPoint(startPt),
                            FetchExistingSketchPoint(endPt));
                    }
                }
                else if (curve is NurbCurve3d)
                {
                    NurbCurve3d spline = curve as NurbCurve3d;
                    List<SketchPoint> controlPts = new List<SketchPoint>();
                    // Stepping i by the multiplicity at i visits each distinct knot once, e.g.
                    // knots 0,0,0,0,1,2,2,2,2 give i = 0, 4, 5 and points at parameters 0, 1 and
                    // 2.
                    for (int i = 0; i < spline.knots.Count; i += spline.knots.multiplicityAt(i))
                    {
                        controlPts.Add(FetchExistingSketchPoint(spline.evalPoint(spline.knots[i])));
                    }
                    // The evaluated on-curve points, not the spline's control points, become the
                    // sketch points passed here.
                    sketchCurve = new SketchSpline(ActiveSketch, spline, controlPts, false);
                }

                // Null entries from the flattening stage end up here and are skipped.
                if (sketchCurve != null)
                {
                    mSketchGeometries.Add(sketchCurve);
                }
            }
            
            {

                // Curves are copied out before points are appended, so the transaction receives
                // only curves.
                List<SketchCurve> curves1 = new List<SketchCurve>();
                foreach(SketchCurve c in mSketchGeometries)
                {
                    curves1.Add(c);
                }

                // New points are appended after the curves, so SketchGeometries lists curves first
                // and points last.
                foreach (SketchPoint pt in mPointList)
                {
                    mSketchGeometries.Add(pt);
                }
                // Now create the transaction
                if (curves1.Count > 0)
                {
                    // No transaction is built when the file produced no usable curves.
                    CreateCurvesTransaction createTransaction = new CreateCurvesTransaction(FreewayDocument, curves1);
                }
            }
        }

        /// <summary>
        /// Update the UI after the request
        /// We override this here to do a little presentation updating
        /// </summary>
        /// <param name="status"></param>
        public override void UpdateUI(FreewayStatus status)
        {
            // Refreshes command state in the UI after the paste.
            this.FreewayDocument.Application.CommandManager.UpdateUI();
        }

      
    }

}
