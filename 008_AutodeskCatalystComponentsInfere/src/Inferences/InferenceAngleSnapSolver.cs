/*
 * Snaps the cursor to directions spaced at a fixed angle around the evaluator's snapping
 * reference, within the constrained world plane. Only during the without-operands stage, Evaluate
 * rebuilds the snap directions and intersects the screen ray with that plane. It then picks the
 * snap direction with the smallest angle to the reference-to-hit direction. When that angle is at
 * most 5 degrees, it writes a lowest-weight inference and moves the world position onto that
 * direction at the hit's distance. ReEvaluate keeps the inference satisfied only while the
 * position lies on the ray along the chosen direction. The file also holds a Y-axis inference and
 * solver whose methods change nothing in the context.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public class InferenceAngleSnapSolver : InferenceSolver
    {
        private List<Vector3d> mSnapVectors;
        /// <summary>
        /// Step between snap directions in radians; the default PI/8 is 22.5 degrees. It must be
        /// positive, or the loop in UpdateSnapVectors never ends.
        /// </summary>
        private double mWorldSnapAngle = System.Math.PI / 8;

        public InferenceAngleSnapSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        public double WorldSnapAngle
        {
            get { return mWorldSnapAngle; }
            set { mWorldSnapAngle = value; }
        }

        /// <summary>
        /// Rotates the plane's U direction about the plane normal, through the plane's point, by
        /// each multiple of WorldSnapAngle below 2*PI. With the default step the angles are 0,
        /// 22.5, 45 and so on up to 337.5 degrees, giving 16 directions. Rotation keeps each vector
        /// the same length as directionU.
        /// </summary>
        private void UpdateSnapVectors()
        {
            mSnapVectors = new List<Vector3d>();

            Matrix3d mxRotation;
            Vector3d vSnapVector;
            for (double angle = 0; angle < 2 * System.Math.PI; angle += this.WorldSnapAngle)
            {
                mxRotation = new Matrix3d();
                mxRotation.setRotation(this.Evaluator.ConstrainedWorldPlane.pointOnPlane, this.Evaluator.ConstrainedWorldPlane.normal, angle);
                vSnapVector = mxRotation * this.Evaluator.ConstrainedWorldPlane.directionU;
                mSnapVectors.Add(vSnapVector);
            }
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Evaluate(InferenceSolverContext context)
        {
            // Only the without-operands stage is handled; other stages leave the context
            // untouched.
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithoutOperands)
                return;

            if (Evaluator.SnappingEnabled)
            {
                // Rebuilt on every evaluation so that changes to WorldSnapAngle or to the
                // constrained plane take effect at once.
                UpdateSnapVectors();

                Ray3d ray = this.Evaluator.Document.DefaultModelWindow.GetRayFromDevice(context.ScreenPosition, 0.0);

                Point3d intersection = new Point3d();
                // When the screen ray misses the plane, the context is left as it was and nothing
                // is inferred.
                if (!ray.intersectWith(this.Evaluator.ConstrainedWorldPlane, ref intersection))
                {
                    return;
                }
                Vector3d snapVector = (intersection - this.Evaluator.SnappingReference).normal();

                // Starting at 2*PI and at directionU means the loop keeps whichever snap vector
                // gives the smallest returned angle.
                Vector3d snappedVector = this.Evaluator.ConstrainedWorldPlane.directionU;
                double minAngle = 2 * System.Math.PI;

                foreach (Vector3d v in this.mSnapVectors)
                {
                    double angle = Vector3d.getAngleBetweenVectors(snapVector, v, this.Evaluator.ConstrainedWorldPlane.normal);
                    if (angle < minAngle)
                    {
                        snappedVector = v;
                        minAngle = angle;
                    }
                }

                // Converts to degrees for the fixed 5-degree threshold. For example, 0.05 rad is
                // about 2.9 degrees and snaps, while 0.1 rad is about 5.7 degrees and does not.
                double minAngleDeg = (minAngle * 180 / System.Math.PI);
                if (minAngleDeg <= 5)
                {
                    // Keeps the distance from the reference to the hit but moves the point onto
                    // the snapped direction. For example, with reference (0,0,0), hit (10,0.5,0)
                    // and a unit direction (1,0,0), the length is about 10.012, giving
                    // (10.012,0,0).
                    Point3d snapPoint = this.Evaluator.SnappingReference + (snappedVector * (intersection - this.Evaluator.SnappingReference).length());
                    context.Inference = new InferenceAngleSnap(this, snappedVector, snapPoint, InferenceWeight.Lowest);
                    context.Satisfied = true;
                    context.WorldPosition = snapPoint;
                }
            }
        }

        public override void ReEvaluate(InferenceSolverContext context)
        {
            // Requires the context's inference to be an InferenceAngleSnap; any other type makes
            // this cast throw.
            InferenceAngleSnap angleSnap = (InferenceAngleSnap)context.Inference;

            Ray3d ray = new Ray3d(this.Evaluator.SnappingReference, angleSnap.WorldSnapVector);

            // Satisfied when the current position's distance to the ray is zero within the default
            // tolerance.
            context.Satisfied = Tol.defaultTol.isZero(ray.distanceTo(context.WorldPosition));
        }

        /// <summary>
        /// Returning 0 treats any two inferences from this solver as equal in ranking.
        /// </summary>
        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            return 0;
        }
    }

    /// <summary>
    /// The source argument is not passed on, so Source and Target stay null for this inference.
    /// </summary>
    public class InferenceAxisY : InferencePosition
    {
        public InferenceAxisY(InferenceSolver solver, Operand source, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
        }
    }

    public class InferenceAxisYSolver : InferenceSolver
    {
        public InferenceAxisYSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Both handled stages only break and other stages fall through, so the context is never
        /// modified.
        /// </summary>
        public override void Evaluate(InferenceSolverContext context)
        {
            switch (context.InferenceSolverStage)
            {
                case InferenceSolverStage.SolveInferencesWithOperands:
                    {
                        break;
                    }
                case InferenceSolverStage.SolveInferencesSourceless:
                    {
                        break;
                    }
            }
        }

        public override void ReEvaluate(InferenceSolverContext context)
        {}

        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            return 0;
        }
    }
}
