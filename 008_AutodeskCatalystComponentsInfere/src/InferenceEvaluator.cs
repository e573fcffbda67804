/*
 * Turns a raw 3D cursor position into an inferred drawing position by running inference solvers
 * against operands taken from objects under or near the cursor. Each evaluation clears the
 * previous result and runs three stages in order: solvers without operands, then each target
 * operand, then each source and target pair. Operands found near the current inferred position are
 * added as targets between stages. All stages share the satisfied-inference list and the running
 * final position, and any stage can stop the rest once a single highest-weight inference is found.
 * Callers use Begin, then repeated EvaluateInferences calls, UseLastResults to accept a result,
 * and End.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Inferencing.Graphics;


namespace Autodesk.Catalyst.Components.Inferencing
{
    /// <summary>
    /// One evaluator serves one ModelDocument. It owns the target queue, the source operands, the
    /// solver list built from the active inference flags, and the satisfied inferences of the
    /// latest evaluation.
    /// </summary>
    public class InferenceEvaluator : IDisplayNode
    {
        /// <summary>
        /// The solver list stays empty until Begin or the ActiveInferenceTypes setter calls
        /// PopulateEvaluatedInferences, so evaluating before either finds no inferences.
        /// </summary>
        public InferenceEvaluator(ModelDocument document)
        {
            mDocument = document;
            mTargetOperandSources = new Set<PathedObject>();

            mTargetOperandsQueue = new LinkedList<Operands.Operand>();
            mSourceOperands = new LinkedList<Operands.Operand>();
            mInferenceSolvers = new List<InferenceSolver>();
            mInferencesSatisfied = new List<Inference>();

            ModelSheet3D modelSheet = mDocument.ActiveModelSheet as ModelSheet3D;
            if (modelSheet != null && modelSheet.ActiveGrid != null)
            {
                // Applies only when the active sheet is a ModelSheet3D with a grid; otherwise the
                // distance increment keeps its field default of 1.0.
                mWorldDistanceIncrement = modelSheet.ActiveGrid.GridSpacingX;
            }

            // This replaces the field initializer InferenceType.All with an explicit set.
            // LineMidpoint, StartPoint, EndPoint and UserDefined have no branch in
            // PopulateEvaluatedInferences, so these flags add no solver here.
            mActiveInferenceTypes = InferenceType.GridXYZ | InferenceType.Coincident | InferenceType.LineMidpoint | 
                InferenceType.AlignX | InferenceType.AlignY | InferenceType.AlignZ | InferenceType.Parallel | 
                InferenceType.Perpendicular | InferenceType.DistanceSnap | InferenceType.AngleSnap | InferenceType.Surface | 
                InferenceType.StartPoint | InferenceType.EndPoint | InferenceType.Coaxial | InferenceType.UserDefined;
        }
        /// <summary>
        /// Pushes the Instance selection mode and subscribes two handlers: the preselect handler,
        /// which feeds hovered objects in as targets, and the camera handler, which reprojects
        /// operands after a view change. Begin and Resume call this method, and UnAdvise undoes
        /// each step.
        /// </summary>
        protected virtual void Advise()
        {
            SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
            DocumentEvents documentEvents = Application.EventManager.DocumentEvents;
            // The camera events are looked up by a string key and cast with as, so an unexpected
            // entry gives null here.
            CameraEvents cameraEvents = Application.EventManager["Catalyst-Events-Camera"] as CameraEvents;

            selectionEvents.PushSelectionMode(EntitySelectionMode.Instance);
            selectionEvents.OnSelectionEventPreSelectPermitted += new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventPreSelectPermitted);
            cameraEvents.OnCameraEventOperationEnd += cameraEvents_OnCameraEventOperationEnd;
            // The selection is cleared after the mode is pushed, so selection starts empty under
            // the Instance mode.
            selectionEvents.Clear();
        }
        /// <summary>
        /// Reverses Advise: pops the selection mode pushed there and detaches both handlers. Calls
        /// must be paired with Advise, or the selection mode stack gets out of step.
        /// </summary>
        protected virtual void UnAdvise()
        {
            SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
            DocumentEvents documentEvents = Application.EventManager.DocumentEvents;
            CameraEvents cameraEvents = Application.EventManager["Catalyst-Events-Camera"] as CameraEvents;

            selectionEvents.PopSelectionMode();
            // Removing a freshly created delegate works because delegate equality compares the
            // target object and the method, not the delegate instance.
            selectionEvents.OnSelectionEventPreSelectPermitted -= new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventPreSelectPermitted);
            cameraEvents.OnCameraEventOperationEnd -= cameraEvents_OnCameraEventOperationEnd; ;
        }

        /// <summary>
        /// Rebuilds the solver list from mActiveInferenceTypes. The order of the Add calls is the
        /// order in which every stage runs the solvers, so an earlier solver that reaches a
        /// highest-weight result stops the later ones from running. For example, GridXYZ | Parallel
        /// gives [grid solver, parallel solver].
        /// </summary>
        protected virtual void PopulateEvaluatedInferences()
        {
            mInferenceSolvers.Clear();

            // Each test is a bit mask check. The result is nonzero only when that flag is set in
            // mActiveInferenceTypes.
            if ((mActiveInferenceTypes & InferenceType.GridXYZ) > 0)
            {
                mInferenceSolvers.Add(new InferenceGridXYZSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.Coincident) > 0)
            {
                mInferenceSolvers.Add(new InferenceCoincidentSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.AlignX) > 0)
            {
                mInferenceSolvers.Add(new InferenceAlignXSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.AlignY) > 0)
            {
                mInferenceSolvers.Add(new InferenceAlignYSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.AlignZ) > 0)
            {
                mInferenceSolvers.Add(new InferenceAlignZSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.Parallel) > 0)
            {
                mInferenceSolvers.Add(new InferenceParallelSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.Perpendicular) > 0)
            {
                mInferenceSolvers.Add(new InferencePerpendicularSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.DistanceSnap) > 0)
            {
                mInferenceSolvers.Add(new InferenceDistanceSnapSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.AngleSnap) > 0)
            {
                mInferenceSolvers.Add(new InferenceAngleSnapSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.Surface) > 0)
            {
                mInferenceSolvers.Add(new InferenceSurfaceSolver(this));
            }

            if ((mActiveInferenceTypes & InferenceType.Coaxial) > 0)
            {
                mInferenceSolvers.Add(new InferenceCoaxialSolver(this));
            }

        }

        /// <summary>
        /// Keeps the target queue as a most-recently-used list capped at MaximumTargetOperands.
        /// With the default of 32 and 32 distinct operands queued, a new operand evicts the oldest
        /// at First and the count stays at 32. If an equivalent operand is already queued, it is
        /// removed first, so the count drops to 31 and nothing is evicted.
        /// </summary>
        public void AppendTargetOperand(Operands.Operand operand)
        {
            // if already there, rebase it to the end with the latest projection
            for (LinkedListNode<Operands.Operand> node = mTargetOperandsQueue.First; node!= null; node=node.Next)
            {
                if (node.Value.IsEquivalent(operand))
                {
                    mTargetOperandsQueue.Remove(node);
                    break;
                }
            }

            // The eviction happens before the append, so the queue never grows past the cap
            // through this method.
            if (mTargetOperandsQueue.Count == MaximumTargetOperands)
            {
                PathedObject displacedObject = mTargetOperandsQueue.First.Value.Source;
                mTargetOperandsQueue.RemoveFirst();
            }

            // The projection is recomputed on every append, so a re-added operand carries screen
            // data for the current camera.
            operand.EvaluateScreenProjection();
            mTargetOperandsQueue.AddLast(operand);
        }
        /// <summary>
        /// Returns the number of operands from this source that were appended during this call. It
        /// returns 0 when the source is already recorded or when every operand is vetoed. The
        /// source set is checked first, so a source is expanded into operands only once while its
        /// operands stay in the queue.
        /// </summary>
        protected virtual long AddTargetOperandsFromSource(PathedObject source)
        {
            long availableTargetOperands = 0;

            if (!mTargetOperandSources.Contains(source))
            {
                List<Operands.Operand> operands = Operands.Operand.GetOperandsFromSource(this, source);

                foreach (Operands.Operand operand in operands)
                {
                    InferenceEvaluatorOperandQueryEventContext eventContext = null;
                    eventContext = new InferenceEvaluatorOperandQueryEventContext(operand);
                    // Each operand starts as permitted. Plug-in handlers of
                    // FireTargetOperandPermitted can set IsPermitted to false to keep that operand
                    // out of the queue.
                    eventContext.IsPermitted = true;
                    PlugIn.PlugIn.gInferenceEvaluatorEvents.FireTargetOperandPermitted(eventContext);

                    if (eventContext.IsPermitted == true)
                    {
                        AppendTargetOperand(operand);
                        ++availableTargetOperands;
                    }
                }

                // The set is rebuilt from the queue instead of only adding this source. Sources
                // whose operands were all evicted can then be expanded again later, and a source
                // whose operands were all vetoed is not recorded, so it is retried on the next
                // pick.
                mTargetOperandSources.Clear();
                foreach (Operands.Operand operand in mTargetOperandsQueue)
                {
                    mTargetOperandSources.Add(operand.Source);
                }
            }

            return availableTargetOperands;
        }

        /// <summary>
        /// Both collections are cleared together. A source left in the set without its operands
        /// would otherwise be skipped forever by AddTargetOperandsFromSource.
        /// </summary>
        public virtual void RemoveAllTargetOperands()
        {
            mTargetOperandsQueue.Clear();
            mTargetOperandSources.Clear();
        }

        /// <summary>
        /// Adds target operands from world position
        /// </summary>
        /// <param name="worldPosition">world position to add target operands</param>
        protected virtual void AddTargetOperandsFromWorldPosition(Point3d worldPosition)
        {
            // The pick ray goes through the world position and is widened by ScreenSnapDistance. A
            // zero-length direction (within Tol.defaultTol) means there is no usable ray, so no
            // targets are added.
            Ray3d pickRay = Document.DefaultModelWindow.GetRayFromWorld(worldPosition, ScreenSnapDistance);
            if (!pickRay.direction.isZeroLength(Tol.defaultTol))
            {
                PickList pickResults = Document.ActiveModelSheet.Scene.Pick(pickRay);
                if (pickResults != null && pickResults.Count > 0)
                {
                    // Only the first pick result is used. Its full path is resolved to a
                    // model-level path before it becomes a target source.
                    PickItem pickItem = pickResults.First.Value;
                    PathedObject pickedObject = pickItem.PathedObjectFull;
                    PathedObject resolvedPath = Singletons.PathedObjectUtility.EnsurePathForModel(pickedObject);

                    // add the model root as a target
                    AddTargetOperandsFromSource(resolvedPath);
                }
            }
                       
        }

        /// <summary>
        /// Decides whether a newly satisfied inference joins mInferencesSatisfied, and whether it
        /// displaces existing entries. The list keeps at most one inference per type, and
        /// mWorldPositionFinal follows the most recently accepted inference.
        /// </summary>
        private void AddSatisfiedInference(Inference inference, InferenceSolverContext solverContext)
        {
            // When the position is fixed, an inference is accepted only if its inferred position
            // equals the initial position within Tol.defaultTol. Inferences that would move the
            // point are dropped.
            if (WorldPositionFixed)
            {
                // do not allow inferences along the store world position
                Vector3d distanceTravelled = inference.InferredWorldPosition - mWorldPositionInitial;
                if (!distanceTravelled.isZero(Tol.defaultTol))
                {
                    return;
                }
            }

            // if the highest inference, then just allow is it and return
            if (InferenceWeight.Highest == inference.Weight)
            {
                // A highest-weight inference replaces everything else. The list then has exactly
                // one highest-weight entry, which IsSolved reports, and the remaining solvers and
                // stages stop.
                mInferencesSatisfied.Clear();
                mInferencesSatisfied.Add(inference);
                mWorldPositionFinal = inference.InferredWorldPosition;
                return;
            }


            // check currently tested, to see if its more inferred. otherwise dont bother testing it
            Set<Inference> inferencesToRemove = new Set<Inference>();
            // Each existing entry is re-evaluated with the caller's context, so Satisfied and
            // Inference in that context are overwritten here. The stage loops reset Satisfied
            // before each new Evaluate call.
            foreach (Inference currentInference in mInferencesSatisfied)
            {
                solverContext.Satisfied = false;
                solverContext.Inference = currentInference;
                currentInference.Solver.ReEvaluate(solverContext);

                // only allow what more inferred
                if (solverContext.Satisfied)
                {
                    if(currentInference.GetType() == inference.GetType())
                    {
                        // Entries of the same type are ranked by the solver's Compare. A positive
                        // result keeps the current entry and drops the new one before anything is
                        // removed. A negative result marks the current entry for removal. Zero
                        // keeps the current entry, and the duplicate-type check below then rejects
                        // the new one.
                        int cmpResult = currentInference.Solver.Compare(currentInference, inference, solverContext);

                        if (cmpResult > 0)
                        {
                            return;
                        }
                        else if (cmpResult < 0)
                        {
                            inferencesToRemove.Add(currentInference);
                        }
                    }
                    
                }
                else
                {
                    // An entry that no longer holds under re-evaluation is replaced when the new
                    // inference weighs at least as much. A lighter new inference is discarded, and
                    // entries already marked for removal stay in the list because this return
                    // comes before the removal loop.
                    if (inference.Weight >= currentInference.Weight)
                    {
                        inferencesToRemove.Add(currentInference);
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // remove any inference that was more successful than the current one
            foreach (Inference inferenceToRemove in inferencesToRemove)
            {
                // Removal is deferred to this loop because changing a List<T> while a foreach
                // walks it throws InvalidOperationException.
                mInferencesSatisfied.Remove(inferenceToRemove);
            }


            // ensure no identical inferences are present
            bool isTheInferenceDifferent = true;
            // Different inference types may coexist, but only one of each type. The first
            // same-type match blocks the add.
            foreach (Inference satisfiedInference in mInferencesSatisfied)
            {
                if (satisfiedInference.GetType() == inference.GetType())
                {
                    isTheInferenceDifferent = false;
                    break;
                }
            }
            if (isTheInferenceDifferent)
            {
                mInferencesSatisfied.Add(inference);
                // The final position moves to the inference just added, so the next solver call in
                // the current stage starts from it.
                mWorldPositionFinal = inference.InferredWorldPosition;
            }
        }

        /// <summary>
        /// The evaluation is solved only when exactly one inference is satisfied and it has the
        /// highest weight. Two entries, even if one is highest, do not count.
        /// </summary>
        private bool IsSolved()
        {
            // by definition, if there is only 1 inference and the weight is highest, then its solved
            bool isSolved = false;
            if (mInferencesSatisfied != null && 1 == mInferencesSatisfied.Count)
            {
                isSolved = InferenceWeight.Highest == mInferencesSatisfied[0].Weight;
            }

            return isSolved;
        }

        /// <summary>
        /// The last and costliest stage runs every enabled solver on every source and target pair.
        /// With 2 sources, 32 targets and 10 solvers that is up to 640 Evaluate calls, and the
        /// stage stops at the first solved state.
        /// </summary>
        private void EvaluateInferencesSourceOperands(InferenceSolverContext context)
        {
            if (IsSolved())
            {
                return;
            }

            context.Source = null;

            foreach (Operands.Operand sourceOperand in mSourceOperands)
            {
                foreach (Operands.Operand targetOperand in mTargetOperandsQueue)
                {
                    // Skips pairing an operand with itself, and also pairs from the same object,
                    // so one object is never inferred against its own geometry.
                    if ((sourceOperand != targetOperand) && (sourceOperand.Source != targetOperand.Source))
                    {
                        context.Source = sourceOperand;
                        context.Target = targetOperand;

                        foreach (InferenceSolver solver in mInferenceSolvers)
                        {
                            if (solver.IsEnabled)
                            {
                                // Each solver starts from the current final position, which
                                // earlier accepted inferences may already have moved. Inferences
                                // therefore build on each other within and across stages.
                                context.WorldPosition = mWorldPositionFinal;
                                context.Satisfied = false;

                                solver.Evaluate(context);

                                if (context.Satisfied)
                                {
                                    AddSatisfiedInference(context.Inference, context);

                                    if (IsSolved())
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        // Clearing Source and Target after each pair keeps stale operands out of
                        // the context between pairs.
                        context.Source = null;
                        context.Target = null;
                    }
                }
            }
        }

        /// <summary>
        /// Second stage. Each target is evaluated alone with Source null, and the stage stops once
        /// solved.
        /// </summary>
        private void EvaluateInferencesTargetOperands(InferenceSolverContext context)
        {
            if (IsSolved())
            {
                return;
            }

            context.Source = null;

            foreach (Operands.Operand targetOperand in mTargetOperandsQueue)
            {
                context.Target = targetOperand;

                foreach (InferenceSolver solver in mInferenceSolvers)
                {
                    if (solver.IsEnabled)
                    {
                        context.WorldPosition = mWorldPositionFinal;
                        context.Satisfied = false;

                        solver.Evaluate(context);

                        if (context.Satisfied)
                        {
                            AddSatisfiedInference(context.Inference, context);
                            if (IsSolved())
                            {
                                return;
                            }
                        }
                    }
                }

                context.Target = null;
            }
        }

        /// <summary>
        /// First stage. Every enabled solver runs with no operands, and Target and Source are reset
        /// before each call so these solvers see no operands.
        /// </summary>
        private void EvaluateInferencesWithoutOperands(InferenceSolverContext context)
        {
            if (IsSolved())
            {
                return;
            }

            foreach (InferenceSolver solver in mInferenceSolvers)
            {
                if (solver.IsEnabled)
                {
                    context.WorldPosition = mWorldPositionFinal;
                    context.Satisfied = false;
                    context.Target = null;
                    context.Source = null;

                    solver.Evaluate(context);

                    if (context.Satisfied)
                    {
                        AddSatisfiedInference(context.Inference, context);
                        if (IsSolved())
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a constraint ray is set, the final position is moved to the closest point on the
        /// infinite line through the ray's point along its direction. The results snapshot is then
        /// built from the satisfied inferences, that position, and the plane from the
        /// ConstrainedWorldPlane getter, which may be derived from the selection or camera at this
        /// moment.
        /// </summary>
        private void UpdateLastResults()
        {
            if (ConstrainedWorldRay != null)
            {
                Line3d line = new Line3d(ConstrainedWorldRay.pointOnLine, ConstrainedWorldRay.direction);
                mWorldPositionFinal = line.closestPointTo(mWorldPositionFinal);
            }
            mLastResults = new InferenceEvaluatorResults(this, mInferencesSatisfied, mWorldPositionFinal, ConstrainedWorldPlane);
        }

        /// <summary>
        /// Empty hook, called after each full evaluation once the results are built.
        /// </summary>
        protected virtual void UpdateStatusBar()
        {

        }

        /// <summary>
        /// Empty hook, called last in each full evaluation, after the status bar hook.
        /// </summary>
        protected virtual void ShowGraphics()
        {

        }

        /// <summary>
        /// Removes each cached adorner from the document and drops the list. It does nothing unless
        /// mGraphicsShown is true and adorners exist, and it leaves mGraphicsShown unchanged.
        /// </summary>
        protected virtual void HideGraphics()
        {
            if (mGraphicsShown && mAdorners != null)
            {
                foreach (Adorner graphicAdorner in mAdorners)
                {
                    Document.Adorners.Remove(graphicAdorner);
                }

                mAdorners = null;
            }
        }

        /// <summary>
        /// Events for other documents pass through untouched. For this document the hovered object
        /// becomes a target source, and preselection is always permitted.
        /// </summary>
        private void selectionEvents_OnSelectionEventPreSelectPermitted(SelectionEventQueryContext context)
        {
            if (context.Document == Document)
            {
                AddTargetOperandsFromSource(context.Selection.PathedObject);
                context.IsPermitted = true;
            }            
        }

        /// <summary>
        /// Screen projections depend on the camera, so after any camera operation every target and
        /// source operand is reprojected.
        /// </summary>
        void cameraEvents_OnCameraEventOperationEnd(CameraEventContext context)
        {
            foreach (Operands.Operand operand in mTargetOperandsQueue)
            {
                operand.EvaluateScreenProjection();
            }
            foreach (Operands.Operand operand in mSourceOperands)
            {
                operand.EvaluateScreenProjection();
            }
        }

        public Autodesk.Catalyst.Components.Framework.Objects.Application Application { get { return Document.Application; } }

        public ModelDocument Document { get { return mDocument; } }

        public bool Active { get { return mActive; } }

        /// <summary>
        /// Read by AddSatisfiedInference to reject inferences that move away from the initial
        /// position.
        /// </summary>
        public bool WorldPositionFixed { get { return mWorldPositionFixed; } set { mWorldPositionFixed = value; } }

        /// <summary>
        /// Null when the active selection is not a ModelSelection. The ConstrainedWorldPlane getter
        /// and mouse evaluation then treat it as no selection.
        /// </summary>
        public virtual ModelSelection ActiveSelection { get { return Application.EventManager.SelectionEvents.ActiveSelection as ModelSelection; } }

        public InferenceType ActiveInferenceTypes
            {
                get { return mActiveInferenceTypes; }
                // Setting the flags rebuilds the solver list immediately, whether or not the
                // evaluator is active.
                set
                {
                    mActiveInferenceTypes = value;
                    PopulateEvaluatedInferences();
                }
            }

            public bool SnappingEnabled
            {
                get { return mSnappingEnabled; }
                set { mSnappingEnabled = value; }
            }

            public Point3d SnappingReference
            {
                get { return mSnappingWorldPoint; }
                set { mSnappingWorldPoint = value; }
            }

            /// <summary>
            /// When set, mouse evaluation intersects the pick ray with this ray instead of a plane,
            /// and UpdateLastResults projects the final position onto its line.
            /// </summary>
            public Ray3d ConstrainedWorldRay
            {
                get { return mConstrainedWorldRay; }
                set { mConstrainedWorldRay = value; }
            }

            /// <summary>
            /// An explicitly set plane always wins. Otherwise a plane is derived on every read:
            /// from the tangent plane of a selected Mesh at the pick point, or from a selected
            /// modifier's InferencePlane. It is re-originated at the last accepted position when
            /// one exists, and falls back to an axis plane chosen from the camera direction.
            /// </summary>
            public Plane ConstrainedWorldPlane
            {
                set { mConstrainedWorldPlane = value; }
                get
                {
                    if (mConstrainedWorldPlane != null)
                    {
                        return mConstrainedWorldPlane;
                    }

                    Plane selectionOfPlane = null;

                    Point3d originPoint = new Point3d(0, 0, 0);
                    if (ActiveSelection != null)
                    {
                        PathedObject referencePath = ActiveSelection.PickItem.PathedObjectFull;
                        // if the active selection contains a parasolid graph then use it to set a plane
                        if (referencePath.Object is Mesh)
                        {
                            Mesh parasolidBody = referencePath.Object as Mesh;
                            MeshEvaluator parasolidGraphEvaluator = parasolidBody.Evaluator;
                            Point3d worldPosition = ActiveSelection.PickItem.Point;
                            // The pick point is converted to surface parameters so that the normal
                            // and tangents are taken at the picked spot.
                            Point2d paramPoint = parasolidGraphEvaluator.GetParamAtPoint(ActiveSelection.PickItem.Point);
                            // the parasolid graph normal
                            Vector3d normal = parasolidGraphEvaluator.GetNormalAtParam(paramPoint).normal();

                            Vector3d normal1 = new Vector3d();
                            Vector3d normal2 = new Vector3d();
                            parasolidGraphEvaluator.GetTangentsAtParam(paramPoint, out normal1, out normal2);

                            IPathedObjectUtility pathedObjectUtility = Singletons.PathedObjectUtility;
                            Matrix3d objectToWorldMatrix = pathedObjectUtility.CalculateTransformFromObjectPathToWorld(referencePath);

                            // check the normal of the surface being reference against the camera, and flip it if it is 
                            // pointing away from the user
                            Vector3d worldNormal = objectToWorldMatrix * normal;
                            Vector3d opWorldNormal = -worldNormal;
                            Vector3d camDir = Document.ActiveModelSheet.ActiveCamera.Direction;
                            Vector3d camDirNorm = camDir.normal();
                            // dpOpposite is always -dp, so the normal flips exactly when dp > 0,
                            // meaning it points along the view direction. For a camera direction
                            // of (0,0,-1) and a world normal of (0,0,-1), dp = 1 and dpOpposite =
                            // -1, so the normal flips to face the viewer.
                            double dp = camDirNorm.dotProduct(worldNormal);
                            double dpOpposite = camDirNorm.dotProduct(opWorldNormal);
                            if (dpOpposite < dp)
                            {
                                normal = -normal;
                            }

                            // The first axis is recomputed as the second tangent crossed with the
                            // possibly flipped normal. The three axes then stay consistent with
                            // the normal's final direction.
                            normal1 = normal2.crossProduct(normal);
                            Plane parasolidGraphPlane = new Plane(originPoint, normal1, normal2, normal);
                            // The plane is built in object space at originPoint, which is still
                            // (0,0,0) here, then transformed into world space by the
                            // object-to-world matrix.
                            selectionOfPlane = objectToWorldMatrix * parasolidGraphPlane;
                        }
                        // otherwise if it is a modifier, use its inference plane
                        else if (referencePath.Object is ModifierComponent)
                        {
                            ModifierComponent modifier = referencePath.Object as ModifierComponent;
                            selectionOfPlane = modifier.InferencePlane;
                        }
                    }

                    // If a last result exists, use its WorldPosition as the origin point rather than previously
                    // defined point on the plane but keep the selection plane normal vector
                    if (mAcceptedResults != null && mAcceptedResults.Count > 0)
                    {
                        // The most recently accepted result supplies the new origin. A derived
                        // plane keeps its normal but passes through that point, and the fallback
                        // planes below are also built through it.
                        InferenceEvaluatorResults lastUsedResults = mAcceptedResults[mAcceptedResults.Count - 1];
                        originPoint = lastUsedResults.WorldPosition;

                        // Only update the origin point of the selected plane if it exists. This is so if 
                        // there is no selected plane, there is no null reference thrown and that the code
                        // after this block is called
                        if (selectionOfPlane != null)
                        {
                            selectionOfPlane.set(originPoint, selectionOfPlane.normal);
                        }
                    }

                    // if there is no active selection soy we use the default plane (as defined below)
                    if (selectionOfPlane == null)
                    {
                        // we first define the 3 axis for us to calculate the angle between glVector3d and camera vector
                        Plane xPlane = new Plane(originPoint, new Vector3d(0, 0, 1));
                        // The names do not match the normals: xPlane has normal Z, zPlane has
                        // normal Y, and yPlane has normal X. Each result is the absolute cosine
                        // between the camera direction and that normal.
                        Plane zPlane = new Plane(originPoint, new Vector3d(0, 1, 0));
                        Plane yPlane = new Plane(originPoint, new Vector3d(1, 0, 0));
                        Camera camera = Document.ActiveModelSheet.ActiveCamera;
                        Vector3d cameraNormalised = camera.Direction.normal();
                        double xRes = System.Math.Abs(cameraNormalised.dotProduct(xPlane.normal));
                        double yRes = System.Math.Abs(cameraNormalised.dotProduct(zPlane.normal));
                        double zRes = System.Math.Abs(cameraNormalised.dotProduct(yPlane.normal));

                        selectionOfPlane = xPlane;

                        // The Z-normal plane is the default. The 0.5 margins make a switch require
                        // a clearly stronger alignment. For a camera direction of (0,-1,0), yRes =
                        // 1 beats xRes = 0 by more than 0.5, so the Y-normal plane is chosen. For
                        // (1,0,0), zRes = 1 beats yRes = 0, so the X-normal plane is chosen.
                        if (yRes > xRes+0.5)
                        {
                            selectionOfPlane = zPlane;
                        }

                        // This test compares against yRes, not against the plane chosen so far.
                        if (zRes > yRes + 0.5)
                        {
                            selectionOfPlane = yPlane;
                        }
                    }
                    return selectionOfPlane;
                }
            }

            /// <summary>
            /// Null until the first evaluation. Each full or zero-ray evaluation replaces it.
            /// </summary>
            public InferenceEvaluatorResults LastResults { get { return mLastResults; } }

            /// <summary>
            /// Accepting a result appends it to the history, creating the history if Begin has not
            /// run or End has cleared it. The latest accepted position then becomes the origin of
            /// the derived constrained plane.
            /// </summary>
            public InferenceEvaluatorResults UseLastResults()
            {
                if (mAcceptedResults == null)
                {
                    mAcceptedResults = new List<InferenceEvaluatorResults>();
                }
                mAcceptedResults.Add(LastResults);
                return LastResults;
            }

            /// <summary>
            /// After a full evaluation this already includes the projection onto
            /// ConstrainedWorldRay applied in UpdateLastResults.
            /// </summary>
            public Point3d ResultingWorldPosition { get { return mWorldPositionFinal; } }

            /// <summary>
            /// Caps the target queue in AppendTargetOperand. The default is 32.
            /// </summary>
            public ushort MaximumTargetOperands { get { return mMaximumTargetOperands; } set { mMaximumTargetOperands = value; } }

            public ushort MaximumSourceOperands { get { return mMaximumSourceOperands; } set { mMaximumSourceOperands = value; } }

            /// <summary>
            /// The distance in screen coords the mouse must be to constitute snapping
            /// </summary>
            public double ScreenSnapDistance { get { return mScreenSnapDistance; } set { mScreenSnapDistance = value; } }

            /// <summary>
            /// The world ray defining the line traversing the point coordinates through the screen to the world
            /// </summary>
            public Ray3d WorldRay { get { return mWorldRay; } set { mWorldRay = value; } }


            /// <summary>
            /// Projects the world point, and a point one camera-width along the normalized vector,
            /// into device coordinates. screenRay is assigned in every case. The method returns
            /// true only when the projected vector is longer than 10 pixels, so a vector pointing
            /// almost straight into the screen projects short and returns false.
            /// </summary>
            public bool GetScreenVectorFromWorldVector(Point3d worldPoint, Vector3d worldVector, ref Ray2d screenRay)
            {
                Camera activeCam = Document.ActiveModelSheet.ActiveCamera;
                ModelWindow window = Document.DefaultModelWindow;
                Point2d startDevice = window.WorldToDevice(worldPoint);
                Point2d endDevice = window.WorldToDevice(worldPoint + (worldVector.normal() * activeCam.Width));
                screenRay = new Ray2d(startDevice, endDevice - startDevice);

                // determine if the screenvector is reasonable in length, must be at least 10 pixels
                return screenRay.direction.length() > 10;
            }

            /// <summary>
            /// This is the same list object that each evaluation clears and refills, so its
            /// contents change on the next evaluation.
            /// </summary>
            public List<Inference> Inferences { get { return mInferencesSatisfied; } }

            public double GetWorldSnapDistance(double dDistance)
            {
                return Document.DefaultModelWindow.GetDeviceSizeForWorldSize(ScreenSnapDistance, dDistance);
            }

            /// <summary>
            /// Defaults to the active grid's X spacing when the constructor finds a 3D sheet with a
            /// grid, otherwise 1.0.
            /// </summary>
            public double WorldDistanceIncrement { get { return mWorldDistanceIncrement; } set { mWorldDistanceIncrement = value; } }

            /// <summary>
            /// Does nothing if the evaluator is already active. Otherwise it builds the solvers,
            /// subscribes to events, and starts an empty history of accepted results.
            /// </summary>
            public void Begin()
            {
                if (!mActive)
                {
                    PopulateEvaluatedInferences();
                    Advise();
                    mAcceptedResults = new List<InferenceEvaluatorResults>();
                    mActive = true;

                }
            }

            /// <summary>
            /// Suspend and Resume only detach and reattach the event handlers and selection mode.
            /// mActive is unchanged.
            /// </summary>
            public void Suspend()
            {
                UnAdvise();
            }
            public void Resume()
            {
                Advise();
            }

            /// <summary>
            /// Dropping the accepted history makes the derived constrained plane fall back to the
            /// world origin. The event handlers are detached and mActive is cleared.
            /// </summary>
            public void End()
            {
                if (mActive)
                {
                    HideGraphics();
                    mAcceptedResults = null;
                    UnAdvise();
                    mActive = false;
                }
            }

            /// <summary>
            /// Evaluates a given world point without letting inferences move it. WorldPositionFixed
            /// is forced true for this pass, so AddSatisfiedInference rejects any inference whose
            /// position differs from the point, and the caller's setting is restored afterwards. If
            /// the pick ray is degenerate, the results hold no inferences and the given point, and
            /// true is returned.
            /// </summary>
            public bool EvaluateInferences(Point3d worldPosition)
            {
                bool result = false;

                // enforce the focal world positon is not allowed to travel for this pass
                bool storeWorldPosition = WorldPositionFixed;
                WorldPositionFixed = true;

                Ray3d pickRay = Document.DefaultModelWindow.GetRayFromWorld(worldPosition, ScreenSnapDistance);
                if (!pickRay.direction.isZeroLength(Tol.defaultTol))
                {
                    Point2d screenPoint = Document.DefaultModelWindow.WorldToDevice(worldPosition);
                    // hinting is lost by this point due to the FXfloat nature of the cpp core
                    // for performance sake, adjust them back into int range by removing the floating point element
                    screenPoint.x = (int)screenPoint.x;
                    screenPoint.y = (int)screenPoint.y;
                    result = EvaluateInferences(worldPosition, pickRay, screenPoint);
                }
                else
                {
                    List<Inference> nullInferences = new List<Inference>();
                    mLastResults = new InferenceEvaluatorResults(this, nullInferences, worldPosition, ConstrainedWorldPlane);
                    result = true;
                }

                WorldPositionFixed = storeWorldPosition;

                return result;
            }

            /// <summary>
            /// Runs the full pipeline and always returns true. Previous adorners and inferences are
            /// cleared first, and each stage returns immediately once the evaluation is solved.
            /// </summary>
            public bool EvaluateInferences(Point3d worldPosition, Ray3d worldRay, Point2d screenPoint)
            {
                HideGraphics();
                mInferencesSatisfied.Clear();

                mWorldPositionInitial = worldPosition;
                mWorldPositionFinal = mWorldPositionInitial;

                mWorldRay = worldRay;


                // update all the solver contexts
                InferenceSolverContext solverContext = new InferenceSolverContext(this);
                solverContext.WorldPosition = mWorldPositionInitial;
                solverContext.ScreenPosition = screenPoint;
                solverContext.ActiveSelection = ActiveSelection;
                solverContext.Source = null;
                solverContext.Target = null;

                // initialize the world position to the default background plane of sketching
                mWorldPositionInitial = worldPosition;
                mWorldPositionFinal = mWorldPositionInitial; 
                

                // first evaluate all the inferences that do not need operands to work off

                solverContext.InferenceSolverStage = InferenceSolverStage.SolveInferencesWithoutOperands;
                EvaluateInferencesWithoutOperands(solverContext);

                // next we add the operands from the world position since that was sufficient to find the 
                // closest element
                AddTargetOperandsFromWorldPosition(mWorldPositionFinal);

                solverContext.InferenceSolverStage = InferenceSolverStage.SolveInferencesWithTargetOperands;
                EvaluateInferencesTargetOperands(solverContext);

                // again, any inference compatible with targets could potentially spawn more targets to test against
                AddTargetOperandsFromWorldPosition(mWorldPositionFinal);

                solverContext.InferenceSolverStage = InferenceSolverStage.SolveInferencesWithTargetAndSourceOperands;
                EvaluateInferencesSourceOperands(solverContext);

                // The projection onto the constraint ray happens only here, after all stages, so
                // solvers work with unconstrained positions.
                UpdateLastResults();

                UpdateStatusBar();

                ShowGraphics();

                return true;
            }

            /// <summary>
            /// This method evaluates the inferences based on the mouse event args position in the context parameter
            /// </summary>
            /// <param name="context">the context that contains the current mouse positon</param>
            /// <returns></returns>
            public bool EvaluateInferences(MouseEventContext context)
            {
                // Picks the world position by precedence: the closest point on the constraint ray
                // if one is set, otherwise the constrained plane hit when nothing is selected,
                // otherwise the selection's world pick point. When the intersection fails, false
                // is returned and LastResults keeps its previous value.
                SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
                ModelSelection activeSelection = selectionEvents.ActiveSelection as ModelSelection;

                Point2d screenPoint = new Point2d(context.MouseEventArgs.X, context.MouseEventArgs.Y);
                Ray3d pickRay = Document.DefaultModelWindow.GetRayFromDevice(screenPoint, ScreenSnapDistance);

                // get the intersection from the cursor position and the current plane
                bool intersectFlag = false;
                Point3d intersection = new Point3d();
                if (ConstrainedWorldRay != null)
                {
                    // use the inference constrained vector
                    Point3d intersection2 = new Point3d();
                    // Only the second out point is used as the world position. The first one is
                    // ignored.
                    intersectFlag = pickRay.intersectWithClosest(ConstrainedWorldRay, out intersection2, out intersection);
                }
                else if (activeSelection == null)
                {
                    // using just the inference constrain plane
                    intersectFlag = pickRay.intersectWith(ConstrainedWorldPlane, ref intersection);
                }
                else
                {
                    // using the global pick item
                    intersection = activeSelection.PickItem.PointWorld;
                    intersectFlag = true;
                }

                if (intersectFlag)
                {
                    // evaluatate the inferences with the given world position
                    Point2d screenPoint2 = new Point2d(screenPoint.x, screenPoint.y);
                    intersectFlag = EvaluateInferences(intersection, pickRay, screenPoint2);
                }
                return intersectFlag;
            }

            /// <summary>
            /// This method calculates the current mouse position and calls the EvaluateInferences. Only used in
            /// HandleButtonUpMessage for the 3D draw wall solver. This code block should be checked if driving the drawing tools become problematic
            /// </summary>
            /// <returns></returns>
            public virtual bool EvaluateInferences()
            {   
                // solve the inferences again by rebasing the world ray
                Point offset = Cursor.Position;
                // Cursor.Position is in screen coordinates, so it is converted to the document
                // window's client coordinates before the mouse event is built with no buttons
                // pressed.
                offset = Document.MDIChild.PointToClientWindow(offset);
                MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.None, 0, offset.X, offset.Y, 0);
                MouseEventContext lastMouseMoveContext = new MouseEventContext(Application, Document, mouseEventArgs);

                return EvaluateInferences(lastMouseMoveContext);
            }

            /// <summary>
            /// Source operands are appended without the plug-in veto or any duplicate check. Adding
            /// the same source twice queues its operands twice.
            /// </summary>
            public void AddSource(PathedObject source)
            {
                List<Operands.Operand> operands = Operands.Operand.GetOperandsFromSource(this, source);
                foreach (Operands.Operand operand in operands)
                {
                    mSourceOperands.AddLast(operand);
                }
            }

            /// <summary>
            /// Matches are collected first and removed afterwards, because removing from a
            /// LinkedList&lt;T&gt; during its own foreach throws InvalidOperationException. Every
            /// operand whose Source equals the given object is removed.
            /// </summary>
            public void RemoveSource(PathedObject source)
            {
                LinkedList<Operands.Operand> operandsToRemove = new LinkedList<Operands.Operand>();
                foreach (Operands.Operand currentOperand in mSourceOperands)
                {
                    if (currentOperand.Source.Equals(source))
                    {
                        operandsToRemove.AddLast(currentOperand);
                    }
                }
                foreach (Operands.Operand operand in operandsToRemove)
                {
                    mSourceOperands.Remove(operand);
                }
            }


            public virtual IStorageObject GraphicsCache
            {
                get { return mGraphicsCache; }
                set { mGraphicsCache = value; }
            }


            public virtual IDisplayNodeGraphicsFactory GraphicsFactory
            {
                // Every evaluator returns the same shared factory instance.
                get { return InferenceEvaluatorGraphicsFactory.Instance; }
            }

        protected bool mGraphicsShown = false;

        private ushort mMaximumTargetOperands = 32;
        private ushort mMaximumSourceOperands = 2;
        /// <summary>
        /// The pick tolerance in pixels, used to widen pick rays and passed to
        /// GetDeviceSizeForWorldSize.
        /// </summary>
        private double mScreenSnapDistance = 8;

        private bool mActive = false;

        /// <summary>
        /// Last graphical adorners shown, used for display caching and managing the lifetime
        /// </summary>
        protected LinkedList<Adorner> mAdorners;

        private ModelDocument mDocument;

        /// <summary>
        /// Mirrors the sources of the operands currently queued as targets, and is rebuilt after
        /// each expansion in AddTargetOperandsFromSource.
        /// </summary>
        private Set<PathedObject> mTargetOperandSources;

        /// <summary>
        /// Targets are those operands to the drawing inferencing that evaluation with respect to a source
        /// </summary>
        protected LinkedList<Operands.Operand> mTargetOperandsQueue;

        /// <summary>
        /// Collection of operands that are used to sources of the drawing inferencing.
        /// </summary>
        private LinkedList<Operands.Operand> mSourceOperands;

        /// <summary>
        /// Enabled inference solvers
        /// </summary>
        /// <remarks>Built via PopulateEvaluatedInferences</remarks>
        protected List<InferenceSolver> mInferenceSolvers;

        /// <summary>
        /// Holds at most one inference per type, or a single highest-weight inference, and is
        /// cleared at the start of each full evaluation.
        /// </summary>
        private List<Inference> mInferencesSatisfied;

        /// <summary>
        /// The initial position is the raw input of an evaluation. The final position moves with
        /// each accepted inference and with the constraint ray projection.
        /// </summary>
        private Point3d mWorldPositionInitial;
        private Point3d mWorldPositionFinal;

        private Ray3d mWorldRay;

        private InferenceEvaluatorResults mLastResults;

        private bool mWorldPositionFixed = false;

        /// <summary>
        /// The history is non-null between Begin and End, or after UseLastResults creates it. Its
        /// last entry re-originates the derived constrained plane.
        /// </summary>
        private List<InferenceEvaluatorResults> mAcceptedResults;

        /// <summary>
        /// The constructor overwrites this default with its own explicit set of flags.
        /// </summary>
        protected InferenceType mActiveInferenceTypes = InferenceType.All;

        // used by the ISnapDistance inference
        private Point3d mSnappingWorldPoint;
        private bool mSnappingEnabled;

        private double mWorldDistanceIncrement = 1.0;

        /// <summary>
        /// Used to constrain the inferencing to only a certain world space normal.
        /// </summary>
        private Plane mConstrainedWorldPlane = null;

        /// <summary>
        /// Used to constrain the inferencing along a world space vector
        /// </summary>
        private Ray3d mConstrainedWorldRay = null;

        private IStorageObject mGraphicsCache;

    }
}
