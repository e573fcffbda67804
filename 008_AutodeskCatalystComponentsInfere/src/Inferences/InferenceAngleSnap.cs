/*
 * Records an angle-snap result: a fixed snapped point plus the direction it was snapped to.
 * InferenceAngleSnapSolver.ReEvaluate reuses that direction to check later positions against the
 * ray from the snapping reference.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public class InferenceAngleSnap : InferencePosition
    {
        /// <summary>
        /// Direction in world space, taken from the solver's list of rotated plane directions.
        /// </summary>
        private Vector3d mSnapVector;
         
        public InferenceAngleSnap(InferenceSolver solver, Vector3d snapVector, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
            mSnapVector = snapVector;
        }

        public Vector3d WorldSnapVector
        {
            get { return mSnapVector; }
        }
    }
}
