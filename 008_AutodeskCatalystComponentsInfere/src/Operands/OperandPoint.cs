/*
 * Stores a point in its object's local space and computes the world point on first read, caching
 * it. EvaluateScreenProjection clears that cache before projecting. The world point is therefore
 * recomputed from the current transform and the stored screen position follows it.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    public class OperandPoint : Operand
    {
        private Point3d mPointLocal;
        private Point3d mPointWorld;
        private Point2d mScreenPosition;
        /// <summary>
        /// False until PointWorld first computes the world point, and reset by
        /// EvaluateScreenProjection.
        /// </summary>
        private bool mbPointWorld;

        public OperandPoint(InferenceEvaluator evaluator, PathedObject source, Point3d localPoint)
            : base(evaluator, source)
        {
            mPointLocal = localPoint;
            mbPointWorld = false;
        }

        public Point3d PointLocal
        {
            get { return mPointLocal; }
        }

        public Point3d PointWorld
        {
            get 
            {
                if (!mbPointWorld)
                {
                    mPointWorld = this.LocalToWorldTransformation * this.PointLocal;
                    mbPointWorld = true;
                }
                return mPointWorld;
            }
        }

        public Point2d ScreenPosition
        {
            get { return mScreenPosition; }
        }

        public override void EvaluateScreenProjection()
        {
            // Clearing the flag first makes the projection use the current local-to-world
            // transform rather than a stale cached point.
            mbPointWorld = false;
            mScreenPosition = this.Evaluator.Document.DefaultModelWindow.WorldToDevice(this.PointWorld);
        }

        /// <summary>
        /// Any non-point operand is never equivalent; two points are equivalent when their world
        /// positions match within the default tolerance.
        /// </summary>
        public override bool IsEquivalent(Operand other)
        {
            OperandPoint otherPoint = other as OperandPoint;
            if (otherPoint == null)
            {
                return false;
            }
            return this.PointWorld.isEqualTo(otherPoint.PointWorld, Tol.defaultTol);
        }
    }
}
