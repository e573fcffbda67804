using System;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using CoreMath = Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
   /// <summary>
   /// The solver passes in order of this enum. Each solver checks the stage and acts only in the
   /// one it handles.
   /// </summary>
   public enum InferenceSolverStage
   {
      Unknown,
      SolveInferencesWithoutOperands,
      SolveInferencesWithTargetOperands,
      SolveInferencesWithTargetAndSourceOperands,
      SolveInferencesSourceless = SolveInferencesWithTargetOperands,
      SolveInferencesWithOperands = SolveInferencesWithTargetAndSourceOperands
   }


   /// <summary>
   /// This class represents a context for the InferenceSolver.Evaluate routine.
   /// It is used to pass and collect data about a proposed inference.
   /// </summary>
   public class InferenceSolverContext
   {
      /// <summary>
      /// Carries one proposal through the solvers. A solver fills in Inference, Satisfied and
      /// possibly WorldPosition for the evaluator to read back.
      /// </summary>
      private InferenceEvaluator mInferenceEvaluator;
      private Inference mInference;
      private bool mSatisfied;
      private CoreMath.Point3d mWorldPosition;
      private CoreMath.Point2d mScreenPosition;
      private Operand mSource;
      private Operand mTarget;
      private ModelSelection mActiveSelection;
      private InferenceSolverStage mSolverStage;

      public InferenceSolverContext(InferenceEvaluator evaluator)
      {
         mInferenceEvaluator = evaluator;
      }

      #region Interface
      /// <summary>
      /// An operand that is part of the source of a mouse operation.
      /// </summary>
      public Operand Source
      {
         get { return mSource; }
         set { mSource = value; }
      }


      /// <summary>
      /// An operand that is part of the target of a mouse operation.
      /// </summary>
      public Operand Target
      {
         get { return mTarget; }
         set { mTarget = value; }
      }


      /// <summary>
      /// A potential inference being proposed for the current mouse position
      /// under source and target constraints. This will be checked against all other
      /// inferences proposed.
      /// </summary>
      public Inference Inference
      {
         get { return mInference; }
         set { mInference = value; }
      }


      public InferenceSolverStage InferenceSolverStage
      {
         get { return mSolverStage; }
         set { mSolverStage = value; }
      }


      /// <summary>
      /// Will contain whether or not an inference satisfys its constraints.
      /// Used to determine whether or not to display the inference.
      /// </summary>
      public bool Satisfied
      {
         get { return mSatisfied; }
         set { mSatisfied = value; }
      }


      public CoreMath.Point3d WorldPosition
      {
         get { return mWorldPosition; }
         // Every assignment fires the world-position-updated event, even when the value is
         // unchanged. Solvers that move the point therefore notify listeners as a side effect.
         set
         {
            mWorldPosition = value;

            // The global event object is used directly, so it must exist before any solver assigns
            // a position.
            InferenceEvaluatorEvents events = PlugIn.PlugIn.gInferenceEvaluatorEvents;
            InferenceEvaluatorSolverEventContext context = new InferenceEvaluatorSolverEventContext( this );
            events.FireOnInferenceEvaluatorWorldPositionUpdated( context );
         }
      }


      public CoreMath.Point2d ScreenPosition
      {
         get { return mScreenPosition; }
         set { mScreenPosition = value; }
      }


      public ModelSelection ActiveSelection
      {
         get { return mActiveSelection; }
         set { mActiveSelection = value; }
      }


      public InferenceEvaluator InferenceEvaluator
      {
         get { return mInferenceEvaluator; }
      }
      #endregion
   }
}
