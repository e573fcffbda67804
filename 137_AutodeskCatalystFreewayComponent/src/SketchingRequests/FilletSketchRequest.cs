/*
 * Builds a fillet arc between two sketch curves and moves one end of each curve onto the arc's
 * ends. Setting InputCurves first stores copies of both curves' geometry. Execute then creates the
 * arc on its first call and only moves that arc's points on later calls. After that it chooses a
 * trim routine by the line/arc types of the two curves. Each trim routine swaps the chosen end of
 * a curve for an arc end point and records the change in a SketchTrimExtendTransaction.
 * InputCurves (two curves) and PointsOnCurves (one picked point per curve, same order) must be set
 * before Execute, which indexes both by 0 and 1.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.PlugIns.Utils;

using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class FilletSketchRequest : SketchingRequest
    {
        /// <summary>
        /// The two curves being filleted; index 0 pairs with PointsOnCurves[0] and
        /// mOriginalCurves[0].
        /// </summary>
        List<SketchCurve> mInputCurves = new List<SketchCurve>(2);
        /// <summary>
        /// Null until the first Execute, which creates it; later calls reposition this same arc
        /// instead of adding another.
        /// </summary>
        SketchCircArc mFilletArc;
        /// <summary>
        /// Copies of the curves' geometry taken when InputCurves is set, so the trim choices use
        /// the shapes from before any endpoint was moved.
        /// </summary>
        List<Curve3d> mOriginalCurves = new List<Curve3d>(2);
        /// <summary>
        /// One picked point per input curve, used to decide which end of that curve is kept.
        /// </summary>
        List<Point3d> mPointsOnCurves = new List<Point3d>(2);

        public FilletSketchRequest()
            :base()
        {

        }
        public FilletSketchRequest(SketchRequestData reqData) 
            : base(reqData)
        {

        }


        /// <summary>
        /// Null before the first Execute.
        /// </summary>
        public SketchCircArc FilletArc
        {
            get
            {
                return mFilletArc;
            }
        }

        public List<SketchCurve> InputCurves
        {
            get
            {
                return mInputCurves;
            }
            // Also stores copies of the new curves' geometry; nothing is copied unless the list
            // holds exactly two curves.
            set
            {
                mInputCurves = value;
                SaveOriginalCurves();
            }
        }
        public List<Point3d> PointsOnCurves
        {
            set
            {
                mPointsOnCurves = value;
            }
            get
            {
                return mPointsOnCurves;
            }
        }

        /// <summary>
        /// Reads the preview arc from mRequestData.Curve and its points from PointsData: indices 0
        /// and 1 are the arc ends and index 2 is the center.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            CircArc3d arc = mRequestData.Curve as CircArc3d;
            PointSketchData ps1 = mRequestData.PointsData[0];
            PointSketchData ps2 = mRequestData.PointsData[1];
            PointSketchData filletPoint = mRequestData.PointsData[2];
            if (mFilletArc == null)
            {
                // When the arc's normal differs from the constrained plane's normal, the sketch
                // arc is built on the negated normal with its ends swapped, which describes the
                // same arc seen from the other side.
                if (arc.normal.isEqualTo(mRequestData.ConstrainedPlane.normal, Tol.defaultTol) == true)
                {
                    mFilletArc = new SketchCircArc(filletPoint.FetchSketchPoint(Sketch), arc.normal,
                        ps1.FetchSketchPoint(Sketch), ps2.FetchSketchPoint(Sketch));
                }
                else
                {
                    mFilletArc = new SketchCircArc(filletPoint.FetchSketchPoint(Sketch), -arc.normal,
                        ps2.FetchSketchPoint(Sketch), ps1.FetchSketchPoint(Sketch));
                }
                // Records the creation of the arc, passing the Preview flag; this happens only on
                // the first call.
                new CreateCurvesTransaction(FreewayDocument, mFilletArc, Preview); 
            }
            else
            {

                // Later calls reuse the existing arc and update its center and ends with the same
                // normal test, so the start and end stay in the same order as at creation.
                mFilletArc.CenterPoint = filletPoint.FetchSketchPoint(Sketch);
                bool sameNormal = arc.normal.isEqualTo(mRequestData.ConstrainedPlane.normal, Tol.defaultTol);
                mFilletArc.StartPoint = (sameNormal ? ps1 : ps2).FetchSketchPoint(Sketch);
                mFilletArc.EndPoint = (sameNormal ? ps2 : ps1).FetchSketchPoint(Sketch);
            }

            // The curve types decide the trim routine; pairs not covered here get the arc and no
            // trimming.
            if (mInputCurves[0] is SketchLine && mInputCurves[1] is SketchLine)
            {
                SketchLine line1 = (SketchLine)mInputCurves[0];
                SketchLine line2 = (SketchLine)mInputCurves[1];
                Point3d intPoint = new Point3d();
                // Intersects the unbounded lines, so segments that would only meet once extended
                // still count; the corner is used only to choose which end of each line to
                // replace.
                bool intersects = line1.Line3d.intersectWith(line2.Line3d, ref intPoint, Tol.defaultTol);
                if (intersects == true)
                {
                    TrimExtendLine(line1, mPointsOnCurves[0], intPoint, (LineSeg3d)mOriginalCurves[0]);
                    TrimExtendLine(line2, mPointsOnCurves[1], intPoint, (LineSeg3d)mOriginalCurves[1]);
                    return;
                }
                else
                {
                    // Lines that don't intersect (for example, parallel ones) are instead capped
                    // against the preview arc.
                    CapLine(line1, arc);
                    CapLine(line2, arc);
                    return;
                }
            }
            if (mInputCurves[0] is SketchLine && mInputCurves[1] is SketchCircArc)
            {
                SketchLine line = mInputCurves[0] as SketchLine;
                SketchCircArc skarc = mInputCurves[1] as SketchCircArc;
                // The line is curve 0 here, so bLineFirst is true and the original line geometry
                // is read from index 0.
                TrimExtendArcLine(line, mPointsOnCurves[0], skarc, mPointsOnCurves[1], true);
                return;
            }
            if (mInputCurves[0] is SketchCircArc && mInputCurves[1] is SketchLine)
            {
                SketchLine line = mInputCurves[1] as SketchLine;
                SketchCircArc skarc = mInputCurves[0] as SketchCircArc;
                TrimExtendArcLine(line, mPointsOnCurves[1], skarc, mPointsOnCurves[0], false);
                return;
            }
            if (mInputCurves[0] is SketchCircArc && mInputCurves[1] is SketchCircArc)
            {
                Point3d intpt;
                // Leaves both arcs untouched when their circles don't meet; if they meet twice,
                // the crossing nearer the second picked point is used.
                bool intersects = IntersectCurves(mOriginalCurves[0], mOriginalCurves[1], mPointsOnCurves[1], out intpt);
                if (!intersects)
                {
                    return;
                }
                TrimExtendArc((SketchCircArc)mInputCurves[0], mPointsOnCurves[0], intpt, mOriginalCurves[1], (CircArc3d)mOriginalCurves[0]);
                TrimExtendArc((SketchCircArc)mInputCurves[1], mPointsOnCurves[1], intpt, mOriginalCurves[0], (CircArc3d)mOriginalCurves[1]);
            }
        }

        /// <summary>
        /// Copies each curve's current geometry; a curve that is neither a line nor an arc adds no
        /// entry.
        /// </summary>
        private void SaveOriginalCurves()
        {
            if (mInputCurves.Count != 2)
            {
                return;
            }
            for (int curveIdx = 0; curveIdx < 2; curveIdx++)
            {

                if (mInputCurves[curveIdx] is SketchLine)
                {
                    SketchLine sl = mInputCurves[curveIdx] as SketchLine;
                    LineSeg3d line = new LineSeg3d(sl.LineSeg3d.start, sl.LineSeg3d.end);
                    mOriginalCurves.Add(line);
                }
                else if (mInputCurves[curveIdx] is SketchCircArc)
                {
                    SketchCircArc sa = mInputCurves[curveIdx] as SketchCircArc;
                    CircArc3d arc = new CircArc3d(sa.CircArc3d);
                    mOriginalCurves.Add(arc);
                }
            }

        }

        /// <summary>
        /// Moves whichever end of the line ReplaceStartOfLine picks onto the arc end point that
        /// lies on the line.
        /// </summary>
        private void TrimExtendLine(SketchLine line, Point3d pointOnLine, Point3d intersectPoint, LineSeg3d origLine)
        {
            PointSketchData pd1 = mRequestData.PointsData[0];
            PointSketchData pd2 = mRequestData.PointsData[1];
            PointSketchData pd3 = mRequestData.PointsData[2];
            SketchPoint skPt = null;
            Line3d origLine3d = new Line3d(origLine.start, origLine.end);
            // The arc end within equalPoint tolerance of the unbounded original line belongs to
            // this line; otherwise the other end is used.
            if (origLine3d.distanceTo(pd1.Point) < Tol.defaultTol.equalPoint)
            {
                skPt = pd1.SketchPoint;
            }
            else
            {
                skPt = pd2.SketchPoint;
            }
            // A point with no curve uses that cannot exist on its own is added to the sketch
            // before the line is attached to it.
            if (skPt.CurveUses.Count == 0 && !skPt.CanExistWithoutCurveUses)
            {
                skPt.Sketch.Points.Add(skPt);
            }
            // Compares the original segment with the intersection and the picked point to decide
            // whether the start or the end is replaced.
            bool isStartRep = TrimExtendUtil.ReplaceStartOfLine(origLine.start, origLine.end, intersectPoint, pointOnLine, true);
            SketchPoint startPt;
            if (isStartRep)
            {
                startPt = line.StartPoint;
                line.StartPoint = skPt;
            }
            else
            {
                startPt = line.EndPoint;
                line.EndPoint = skPt;
            }
            // Records the line together with its old and new endpoint so that the change is
            // tracked.
            new SketchTrimExtendTransaction(FreewayDocument, line, startPt, skPt, Preview);
            // The old endpoint is removed from the sketch once no curve uses it and it cannot
            // exist alone.
            if (startPt.CurveUses.Count == 0 && !startPt.CanExistWithoutCurveUses)
            {
                startPt.Sketch.Points.Remove(startPt);
            }

        }
        /// <summary>
        /// Works like TrimExtendLine, but TrimExtendUtil.CapLine sets which end to replace, and the
        /// distance test uses the line's current geometry.
        /// </summary>
        private void CapLine(SketchLine line, CircArc3d circleArc)
        {
            bool isStartRep = false;
            PointSketchData pd1 = mRequestData.PointsData[0];
            PointSketchData pd2 = mRequestData.PointsData[1];
            PointSketchData pd3 = mRequestData.PointsData[2];
            SketchPoint skPt = null;
            if (line.Line3d.distanceTo(pd1.Point) < Tol.defaultTol.equalPoint)
            {
                skPt = pd1.SketchPoint;
            }
            else
            {
                skPt = pd2.SketchPoint;
            }

            if (skPt.CurveUses.Count == 0 && !skPt.CanExistWithoutCurveUses)
            {
                skPt.Sketch.Points.Add(skPt);
            }

            // Sets isStartRep through the ref argument; false means the end point is replaced.
            TrimExtendUtil.CapLine(line.LineSeg3d, circleArc, ref isStartRep);
            SketchPoint startPt;
            if (isStartRep)
            {
                startPt = line.StartPoint;
                line.StartPoint = skPt;
            }
            else
            {
                startPt = line.EndPoint;
                line.EndPoint = skPt;
            }
            new SketchTrimExtendTransaction(FreewayDocument, line, startPt, skPt, Preview);
            if (startPt.CurveUses.Count == 0 && !startPt.CanExistWithoutCurveUses)
            {
                startPt.Sketch.Points.Remove(startPt);
            }
        }
        /// <summary>
        /// Intersects the original line and arc, picking the crossing nearer the second picked
        /// point; if they don't meet, neither curve is changed.
        /// </summary>
        private void TrimExtendArcLine(SketchLine skline, Point3d pointOnLine, SketchCircArc skarc, Point3d pointOnArc, bool bLineFirst)
        {
            Point3d pt;
            Point3d comparePt = mPointsOnCurves[1];
            bool intersects = IntersectCurves(mOriginalCurves[0], mOriginalCurves[1], comparePt, out pt);
            if (!intersects)
            {
                return;
            }
            // bLineFirst tells which original index holds the line and which holds the arc, so
            // each curve gets its own original geometry and the other curve as reference.
            if (bLineFirst)
            {
                TrimExtendLine(skline, pointOnLine, pt, (LineSeg3d)mOriginalCurves[0]);
                TrimExtendArc(skarc, pointOnArc, pt, mOriginalCurves[0], (CircArc3d)mOriginalCurves[1]);
            }
            else
            {
                TrimExtendLine(skline, pointOnLine, pt, (LineSeg3d)mOriginalCurves[1]);
                TrimExtendArc(skarc, pointOnArc, pt, mOriginalCurves[1], (CircArc3d)mOriginalCurves[0]);
            }
        }
        /// <summary>
        /// Moves whichever end of the arc ReplaceStartOfArc picks, using the other curve's original
        /// geometry as reference, onto the arc end point that lies on this arc.
        /// </summary>
        private void TrimExtendArc(SketchCircArc arc, Point3d pointOnArc, Point3d intpt, Curve3d referenceGeom, CircArc3d origArc)
        {
            PointSketchData pd1 = mRequestData.PointsData[0];
            PointSketchData pd2 = mRequestData.PointsData[1];
            PointSketchData pd3 = mRequestData.PointsData[2];
            SketchPoint skPt = null;
            // The full circle of the original arc, so a fillet end past the arc's span still
            // matches in the distance test.
            CircArc3d origCircle = new CircArc3d(origArc.center, origArc.normal, origArc.radius);
            if (origCircle.distanceTo(pd1.Point) < Tol.defaultTol.equalPoint)
            {
                skPt = pd1.SketchPoint;
            }
            else
            {
                skPt = pd2.SketchPoint;
            }
            if (skPt.CurveUses.Count == 0 && !skPt.CanExistWithoutCurveUses)
            {
                skPt.Sketch.Points.Add(skPt);
            }
            bool isStartRep = TrimExtendUtil.ReplaceStartOfArc(origArc, intpt, pointOnArc, referenceGeom);
            SketchPoint startPt;
            if (isStartRep)
            {
                startPt = arc.StartPoint;
                arc.StartPoint = skPt;
            }
            else
            {
                startPt = arc.EndPoint;
                arc.EndPoint = skPt;
            }
            new SketchTrimExtendTransaction(FreewayDocument, arc, startPt, skPt, Preview);
            if (startPt.CurveUses.Count == 0 && !startPt.CanExistWithoutCurveUses)
            {
                startPt.Sketch.Points.Remove(startPt);
            }

        }
     
        /// <summary>
        /// Finds where two curves meet; when the bounded curves don't meet, it tries again with the
        /// unbounded line and the full circle so that extension cases work.
        /// </summary>
        private bool IntersectCurves(Curve3d curve1, Curve3d curve2, Point3d comparePt, out Point3d intpt)
        {
            intpt = new Point3d();
            CurveCurveInt3d curveInter = new CurveCurveInt3d(curve1, curve2, Tol.defaultTol, true);
            curveInter.doIntersection();
            int count = curveInter.numIntPoints();
            if (count == 0)
            {
                Curve3d info1;
                Curve3d info2;
                if (curve1 is LineSeg3d)
                {
                    LineSeg3d line = (LineSeg3d)curve1;
                    info1 = new Line3d(line.start, line.end);
                }
                else if (curve1 is CircArc3d)
                {
                    CircArc3d arc = (CircArc3d)curve1;
                    info1 = new CircArc3d(arc.center, arc.normal, arc.radius);
                }
                else
                {
                    // Only lines and circular arcs are supported; any other curve type reports no
                    // intersection.
                    return false;
                }
                if (curve2 is LineSeg3d)
                {
                    LineSeg3d line = (LineSeg3d)curve2;
                    info2 = new Line3d(line.start, line.end);
                }
                else if (curve2 is CircArc3d)
                {
                    CircArc3d arc = (CircArc3d)curve2;
                    info2 = new CircArc3d(arc.center, arc.normal, arc.radius);
                }
                else
                {
                    return false;
                }
                curveInter = new CurveCurveInt3d(info1, info2, Tol.defaultTol, true);
                curveInter.doIntersection();
                count = curveInter.numIntPoints();
                if (count == 0)
                {
                    return false;
                }
            }
            // With two or more crossings only the first two are compared; for example, distances 3
            // and 5 from comparePt select the first, and a tie selects the second.
            if (count == 1)
            {
                intpt = curveInter.intPoint(0);
            }
            else
            {
                Point3d pt1 = curveInter.intPoint(0);
                if (pt1.distanceTo(comparePt) < curveInter.intPoint(1).distanceTo(comparePt))
                {
                    intpt = curveInter.intPoint(0);
                }
                else
                {
                    intpt = curveInter.intPoint(1);
                }
            }
            return true;

        }
    }

}
