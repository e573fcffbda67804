/*
 * Scales a sketch about a world point so that the result matches a true 3D scale about that point,
 * even when the point lies off the sketch plane. Geometry is scaled in sketch-local coordinates
 * about the point's projection onto the plane, and then the sketch transform is shifted.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class ScaleSketchRequest : SketchingRequest
    {
        private Point3d mScaleCenterPt = new Point3d();
        private double mScaleFactor = 1.0;

        public ScaleSketchRequest() : base() { }

        public ScaleSketchRequest(SketchRequestData reqData) : base(reqData) { }

        public Point3d ScaleCenterPt
        {
            get { return mScaleCenterPt; }
            set { mScaleCenterPt = value; }
        }

        public double ScaleFactor
        {
            get { return mScaleFactor; }
            set { mScaleFactor = value; }
        }

        public override void Execute(ref FreewayStatus status)
        {
            Sketch sketch = mRequestData.Sketch;
            Matrix3d skTransform = sketch.Transform;

            Vector3d planeXAxis = skTransform.getAxis(0);
            Vector3d planeYAxis = skTransform.getAxis(1);
            Vector3d planeNormal = skTransform.getAxis(2);
            Point3d planeOrigin = skTransform.getTranslation();

            Plane skPlane = new Plane(planeOrigin, planeXAxis, planeYAxis, planeNormal);

            // The center is projected onto the plane, then moved into the sketch-local coordinates
            // that ScaleGeometries expects.
            Point3d projectedScalePt = skPlane.closestPointTo(mScaleCenterPt, Tol.defaultTol);
            Matrix3d skInvTransform = skTransform.GetInverse();
            Point3d localScalePt = skInvTransform * projectedScalePt;

            sketch.ScaleGeometries(mScaleFactor, localScalePt);

            Matrix3d posAdjMatrix = Matrix3d.Identity;
            // Scaling about center c equals scaling about its projection q plus a shift of
            // (f-1)(q-c). For example, factor 2 with c 3 units above the plane moves the sketch 3
            // units further from c, while factor 1 gives no shift.
            posAdjMatrix.setTranslation((mScaleFactor - 1.0) * (projectedScalePt - mScaleCenterPt));
            Matrix3d origTransform = sketch.Transform;
            sketch.Transform = posAdjMatrix * origTransform;

            new ScaleSketchTransaction(FreewayDocument, sketch, mScaleFactor, localScalePt, origTransform, Preview);
        }
    }
}
