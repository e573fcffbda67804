/*
 * Wraps a single Curve3d as scene geometry: it computes bounds from the curve's bounding block,
 * answers ray picks by dispatching on the curve's entity type to a per-shape test, and saves or
 * loads itself through the storage stream. Each pick test works with the local ray from the
 * PickContext. On a hit it appends one PickItem carrying the local point and normal, their
 * world-transformed copies and the ray parameter. Load must read the same sections in the same
 * order Save writes them: the base geometry inside a pushed "CurveGeometry" scope, then the curve
 * entity.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    /// <summary>
    /// Scene geometry backed by m_curve; when the curve is null, OnBounds keeps an unfilled Bounds
    /// and OnPick adds no results.
    /// </summary>
    public class Curve : Geometry, ICurve
    {
        const double PICKTOL = 0.01;

        /// <summary>
        /// The wrapped curve, set either by the first constructor or by Load, and read through
        /// CurveGeometry.
        /// </summary>
        private Curve3d m_curve;

        public Curve(IStorageProvider provider, Curve3d curve)
            : base(provider)
        {
            m_curve = curve;
        }

        /// <summary>
        /// Used when the object is activated from storage; m_curve stays null until Load runs.
        /// </summary>
        public Curve(IRegisteredTypeActivationContext context)
            : base(context)
        { }

        internal override void OnBounds()
        {
            // Each call replaces mBounds with a new Bounds. When the curve is null, GetCurveBounds
            // returns early and this new, unfilled Bounds is kept.
            mBounds = new Bounds(_StorageProvider);

            GetCurveBounds(CurveGeometry);
        }

        internal override void OnPick(PickContext context)
        {
            if (null == this.CurveGeometry)
            {
                return;
            }

            // The general and concrete type of each family go to the same helper, which receives
            // the curve cast with as. If the object is not actually that class, the cast gives
            // null and the helper returns without a hit. Entity types not listed here are never
            // picked.
            switch (this.CurveGeometry.EntityType)
            {
                case Entity3dType.LinearEnt3d:
                case Entity3dType.LineSeg3d:
                    PickSegment(context, this.CurveGeometry as LineSeg3d);
                    break;
                case Entity3dType.SplineEnt3d:
                case Entity3dType.NurbCurve3d:
                    PickNurb(context, this.CurveGeometry as NurbCurve3d);
                    break;
                case Entity3dType.Ellipse3d:
                case Entity3dType.EllipArc3d:
                    PickEllipse(context, this.CurveGeometry as EllipArc3d);
                    break;
                case Entity3dType.Circle3d:
                case Entity3dType.CircArc3d:
                    PickCircle(context, this.CurveGeometry as CircArc3d);
                    break;
            }
        }

        /// <summary>
        /// Rectangle picking adds no results for curves.
        /// </summary>
        internal override void OnPickByRectangle(PickContext context)
        {
        }

        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.VisitCurve(this);
        }

        private void GetCurveBounds(Curve3d curve)
        {
            if (null == curve)
            {
                return;
            }

            // The bounding block gives min and max corners in double precision; they are narrowed
            // to Point3f when the bounds are computed.
            BoundBlock3d box = curve.boundBlock();
            Point3d minPt = new Point3d();
            Point3d maxPt = new Point3d();
            box.getMinMaxPoints(ref minPt, ref maxPt);
            mBounds.ComputeFromPoints((Point3f)minPt, (Point3f)maxPt);
        }

        private void PickEllipse(PickContext context, EllipArc3d ellipse)
        {
            if (null == ellipse)
            {
                return;
            }

            // The cross product of the major axis and the minor axis direction is perpendicular to
            // the ellipse, which defines the plane the ray is intersected with.
            Vector3d normal = ellipse.majorAxis.crossProduct(ellipse.minorAxisDir);
            Plane curvePlane = new Plane(ellipse.center, normal);

            double rayParameter = 0;
            if (context.LocalRay.IntersectPlane(curvePlane, out rayParameter))
            {
                // pt is where the ray crosses the plane, and it is the point reported, not the
                // nearest curve point.
                Point3d pt = context.LocalRay.evalPoint(rayParameter);
                Point3d ptOnCurve = ellipse.closestPointTo(pt, Tol.defaultTol);

                // The hit counts when the plane point is no farther from the curve than the ray's
                // pick radius. With radius 0.5, a point 0.4 away is accepted and one 0.6 away is
                // rejected; a distance of exactly 0.5 is also accepted here.
                if (ptOnCurve.distanceTo(pt) <= context.LocalRay.radius)
                {
                    PickItem item = new PickItem(
                        context.CurrentTreeNode,
                        context.NodePath.CreateArray(),
                        this,
                        pt, context.WorldTransform * pt,
                        normal, context.WorldTransform * normal,
                        rayParameter);
                    context.Result.Add(item);
                }
            }
        }

        private void PickCircle(PickContext context, CircArc3d curve)
        {
            if (null == curve)
            {
                return;
            }

            Plane circlePlane = new Plane(curve.center, curve.normal);

            double rayParameter = 0;
            if (context.LocalRay.IntersectPlane(circlePlane, out rayParameter))
            {
                Point3d pt = context.LocalRay.evalPoint(rayParameter);

                // This compares distance from the nearest point on the curve, so only the part
                // the curve covers is tested when the curve is an arc.
                Point3d ptOnCurve = curve.closestPointTo(pt, Tol.defaultTol);
                // Unlike the ellipse test, this comparison is strict, so a point exactly one
                // radius away is not a hit.
                if (ptOnCurve.distanceTo(pt) < context.LocalRay.radius)
                {
                    PickItem item = new PickItem(
                        context.CurrentTreeNode,
                        context.NodePath.CreateArray(),
                        this,
                        pt, context.WorldTransform * pt,
                        curve.normal, context.WorldTransform * curve.normal,
                        rayParameter);
                    context.Result.Add(item);
                }
            }
        }

        private void PickSegment(PickContext context, LineSeg3d curve)
        {
            if (null == curve)
            {
                return;
            }

            double rayParameter = 0;
            double segmentParameter = 0;
            // IntersectSegment alone decides the hit; no distance-to-curve test follows.
            if (context.LocalRay.IntersectSegment(curve.start, curve.end, out rayParameter, out segmentParameter))
            {
                Point3d pt = context.LocalRay.evalPoint(rayParameter);
                // The segment direction, not a perpendicular, is stored in the PickItem's normal
                // slots.
                Vector3d normal = curve.end - curve.start;
                PickItem item = new PickItem(
                    context.CurrentTreeNode,
                    context.NodePath.CreateArray(),
                    this,
                    pt, context.WorldTransform * pt,
                    normal, context.WorldTransform * normal,
                    rayParameter);
                context.Result.Add(item);
            }
        }

        private void PickNurb(PickContext context, NurbCurve3d curve)
        {
            if (null == curve)
            {
                return;
            }

            bool pickedIn = false;
            Point3d pickedPt = new Point3d();
            Vector3d pickedNormal = new Vector3d();
            double pickedRayParam = 0.0;

            // Only the control polygon is tested, not the evaluated curve: consecutive control
            // points form segments. Control point 0 is read directly, so the curve needs at least
            // one control point.
            Point3d pt0 = curve.controlPoints[0];
            for (int i = 1; i < curve.numControlPoints; i++)
            {
                Point3d pt1 = curve.controlPoints[i];

                double rayparam = 0.0;
                double linparam = 0.0;
                if (context.LocalRay.IntersectSegment(pt0, pt1, out rayparam, out linparam))
                {
                    if (!pickedIn)
                    {
                        pickedIn = true;
                        pickedRayParam = rayparam;
                        pickedPt = context.LocalRay.evalPoint(rayparam);
                        pickedNormal = pt1 - pt0;
                        // The loop stops at the first segment the ray crosses, in control-point
                        // order.
                        break;
                    }
                    else if (rayparam < pickedRayParam)
                    {
                        pickedRayParam = rayparam;
                        pickedPt = context.LocalRay.evalPoint(rayparam);
                        pickedNormal = pt1 - pt0;
                    }
                }
                pt0 = pt1;
            }

            // At most one PickItem is added per NURBS curve. Its normal slots hold the direction
            // of the segment that was hit.
            if (pickedIn)
            {
                PickItem item = new PickItem(
                    context.CurrentTreeNode,
                    context.NodePath.CreateArray(),
                    this,
                    pickedPt, context.WorldTransform * pickedPt,
                    pickedNormal, context.WorldTransform * pickedNormal,
                    pickedRayParam);
                context.Result.Add(item);
            }
        }

        #region IStorable Implementation
        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="context">The storage provider.</param>
        public override void Save(IStorageContext context)
        {
            // Save the Geometry
            context.CurrentStream.PushBase("CurveGeometry");
            // Base state is written inside the "CurveGeometry" scope, so its keys stay separate
            // from the "Curve" entry written next.
            base.Save(context);
            context.CurrentStream.PopBase();

            // Save the curve
            context.CurrentStream.SaveEntity3d("Curve", m_curve);
        }

        /// <summary>
        /// Loads data from the storage provider to initialize a new instance of this class.
        /// </summary>
        /// <param name="context">A provider of storage used to initialize the object.</param>
        public override void Load(IStorageContext context)
        {
            // Load Geometry
            context.CurrentStream.PushBase("CurveGeometry");
            // Must mirror Save: the base scope is read first, then the curve entity.
            base.Load(context);
            context.CurrentStream.PopBase();

            // Load the curve
            Entity3d entity3d = null;
            context.CurrentStream.LoadEntity3d("Curve", out entity3d);
            // A stored entity that is not a Curve3d leaves m_curve null, which turns off bounds
            // and picking.
            m_curve = entity3d as Curve3d;
        }
        #endregion

        /// <summary>
        /// Null until a curve is supplied or loaded.
        /// </summary>
        public Curve3d CurveGeometry { get { return m_curve; } }
    }
}
