using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An inference solver for gridxyz inferences.
    /// </summary>
    public class InferenceGridXYZSolver : InferenceSolver
    {                
        /// <summary>
        /// Fallback spacing used when there is no 3D active sheet and no nearby dynamic grid.
        /// </summary>
        private double mWorldGridSize = 0.5; 

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceGridXYZSolver"/> class.
        /// </summary>
        /// <param name="evaluator">The inference evaluator associated with this solver.</param>
        public InferenceGridXYZSolver(InferenceEvaluator evaluator)
            : base(evaluator)
        {
            ModelSheet3D activeSheet = evaluator.Document.ActiveModelSheet as ModelSheet3D;
            if (activeSheet != null)
            {
                // Only the X spacing is read, and it is used for both U and V.
                mWorldGridSize = activeSheet.ActiveGrid.GridSpacingX;
            }
        }

        /// <summary>
        /// Gets or sets the size of the world grid.
        /// </summary>        
        /// <value>The size of the world grid.</value>
        public double WorldGridSize
        {
            get
            {
                return mWorldGridSize;
            }

            set
            {
                mWorldGridSize = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>Returns true if enabled; otherwise returns false.</value>
        public override bool IsEnabled
        {
            get
            {
                return IsEnabledUsingKeyState;
            }
        }

        /// <summary>
        /// Evaluates the inference solver using the specified context.
        /// </summary>
        /// <param name="context">The inference context.</param>
        public override void Evaluate(InferenceSolverContext context)
        {
            // only permit grid when no snaps were found
            if (context.InferenceSolverStage != InferenceSolverStage.SolveInferencesWithoutOperands)
            {
                return;
            }

            // first test - no snap was made - ignore the last snap detected
            // these inferences are last priority so they override nothing
            // once we are in the grid they can "hang" the cursor but they cannot affect the next
            // iteration
            if (Evaluator.SnappingEnabled && context.Target == null && context.Source == null)
            {
                // get the active plane
                Plane plane = Evaluator.ConstrainedWorldPlane;

                // do a test - is the projected point ON the active plane - within some tolerance
                // if it does not intersect, then we do not snap it to the active plane
                // it simply proceeds as normal
                bool isOn = plane.isOn(context.WorldPosition);
                if (isOn)
                {
                    // build a vector
                    Vector3d projectedVector = context.WorldPosition - plane.pointOnPlane;
                    // The length is taken before normalizing because the projections below scale
                    // back by it. An offset of zero length would normalize to an undefined
                    // direction.
                    double projectedDistance = projectedVector.length();
                    projectedVector.normalize();

                    // split the offset from the plane origin into its u and v components
                    double xComponent = projectedVector.dotProduct(plane.directionU.normal()) * projectedDistance;
                    double yComponent = projectedVector.dotProduct(plane.directionV.normal()) * projectedDistance;

                    // get the dynamic grid size
                    double dynamicGridSize = 0;
                    
                    // determine if there is a grid near by
                    if (!Grid.GetDynamicSpacing(Evaluator.Document, context.WorldPosition, out dynamicGridSize))
                    {
                        // use last known grid size
                        dynamicGridSize = this.WorldGridSize;
                    }

                    // calculate the grid offset
                    double gridOffset = dynamicGridSize / 2;

                    // add or subtract grid x based on sign of x component
                    if (xComponent < 0)
                    {
                        xComponent -= gridOffset;
                    }
                    else
                    {
                        xComponent += gridOffset;
                    }

                    // add or subtract grid y based on sign of y component
                    if (yComponent < 0)
                    {
                        yComponent -= gridOffset;
                    }
                    else
                    {
                        yComponent += gridOffset;
                    }

                    // based on the dynamic grid size round the components to the nearest grid line
                    double xSnapped = (long)(xComponent / dynamicGridSize) * dynamicGridSize;
                    double ySnapped = (long)(yComponent / dynamicGridSize) * dynamicGridSize;

                    // based on x snapped and y snapped construct a point
                    Vector3d snappedOffsetU = plane.directionU.normal() * xSnapped;
                    Vector3d snappedOffsetV = plane.directionV.normal() * ySnapped;

                    // build a point
                    Point3d worldPositionSnapped = plane.pointOnPlane + snappedOffsetU + snappedOffsetV;

                    // test that point to ensure its within the required distance
                    // from the currently projected point
                    Point2d screenOffsetProjected = context.ScreenPosition;
                    // The snapped node is projected back to the screen so that the pull is limited
                    // in pixels, not world units.
                    Point2d screenOffsetSnapped = Evaluator.Document.DefaultModelWindow.WorldToDevice(worldPositionSnapped);

                    // offset
                    Vector2d resultsSnap = screenOffsetProjected - screenOffsetSnapped;
                    if (resultsSnap.length() <= Evaluator.ScreenSnapDistance)
                    {
                        // apply the grid positions
                        context.Inference = new InferenceGridXYZ(this, worldPositionSnapped, InferenceWeight.Low);
                        context.Satisfied = true;
                        context.WorldPosition = worldPositionSnapped;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the validity of the specified context based on the inference target.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void ReEvaluate(InferenceSolverContext context)
        {
            // This cast assumes the context's inference always came from this solver; any other
            // type throws.
            InferenceGridXYZ inferenceGridXYZ = (InferenceGridXYZ)context.Inference;
            context.Satisfied = inferenceGridXYZ.InferredWorldPosition.isEqualTo(context.WorldPosition, Tol.defaultTol);
        }

        /// <summary>
        /// Compares two inferences and determines if one inference should be given a higher priority over the other.
        /// </summary>
        /// <param name="left">The left inference.</param>
        /// <param name="right">The right inference.</param>
        /// <param name="proposedResult">The proposed position.</param>
        /// <returns>Zero if they are equal, less than zero if the left inference has less priority, and greater than zero if the left inference has more priority.</returns>
        public override int Compare(Inference left, Inference right, InferenceSolverContext proposedResult)
        {
            // All grid inferences rank equally.
            return 0;
        }
    }
}
