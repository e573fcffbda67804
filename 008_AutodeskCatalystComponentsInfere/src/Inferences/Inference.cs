/*
 * Describes a result produced by an inference solver. It records the solver that made it, an
 * optional target and source operand, and a weight. It also holds a graphics cache slot for the
 * display system, and subclasses decide the inferred world position. InferencePosition is the
 * common subclass used by the solvers shown. It stores a fixed point supplied at construction. The
 * three constructors let a caller omit the source, or both source and target, which then stay
 * null.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    public abstract class Inference : IDisplayNode
    {
        private InferenceSolver mSolver;
        private Operand mSource;
        private Operand mTarget;
        private InferenceWeight mWeight;

        /// <summary>
        /// Storage slot exposed through IDisplayNode; this class only keeps whatever the display
        /// side assigns and reads back.
        /// </summary>
        private IStorageObject mGraphicsCache;

        public Inference(InferenceSolver solver, InferenceWeight weight)
        {
            mSolver = solver;
            mTarget = null;
            mSource = null;
            mWeight = weight;
        }

        public Inference(InferenceSolver solver, Operand target, InferenceWeight weight)
        {
            mSolver = solver;
            mTarget = target;
            mSource = null;
            mWeight = weight;
        }

        public Inference(InferenceSolver solver, Operand target, Operand source, InferenceWeight weight)
        {
            mSolver = solver;
            mTarget = target;
            mSource = source;
            mWeight = weight;
        }

        public InferenceSolver Solver
        {
            get { return mSolver; }
        }

        #region IDisplayNode Members

        public virtual IStorageObject GraphicsCache
        {
            get
            {
                return mGraphicsCache;
            }
            set
            {
                mGraphicsCache = value;
            }
        }

        /// <summary>
        /// Returns null here; subclasses can override to supply a factory.
        /// </summary>
        public virtual IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return null; }
        }

        #endregion

        public Operand Source
        {
            get { return mSource; }
        }

        public Operand Target
        {
            get { return mTarget; }
        }

        public InferenceWeight Weight
        {
            get { return mWeight; }
        }

        public abstract Components.Core.Math.Point3d InferredWorldPosition
        {
            get;
        }

        /// <summary>
        /// Builds a debug string from the type name, the target's type name when a target exists,
        /// and the three coordinates. For example, an InferenceSurface targeting an Operand at
        /// (1,2,3) gives "&gt;&gt;&gt;&gt;InferenceSurface, Target=Operand1,2,3". The coordinates
        /// are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            string output = ">>>>";
            output += this.GetType().Name;
            if (this.Target != null)
            {
                output += ", Target=" + this.Target.GetType().Name;
            }
            // InferredWorldPosition is read three times; for InferencePosition that returns the
            // same stored value each time.
            output += String.Format("{0},{1},{2}",
                this.InferredWorldPosition.x,
                this.InferredWorldPosition.y,
                this.InferredWorldPosition.z);
            return output;
        }
    }

    /// <summary>
    /// Base for inferences whose position is known when they are created and never changes
    /// afterwards.
    /// </summary>
    public abstract class InferencePosition : Inference
    {
        private Components.Core.Math.Point3d mInferredWorldPosition;

        /// <summary>
        /// Overloads mirror Inference's constructors, adding the fixed world point to each.
        /// </summary>
        public InferencePosition(InferenceSolver solver, Components.Core.Math.Point3d inferredWorldPosition, InferenceWeight weight)
            : base(solver, weight)
        {
            mInferredWorldPosition = inferredWorldPosition;
        }

        public InferencePosition(InferenceSolver solver, Operand target, Components.Core.Math.Point3d inferredWorldPosition, InferenceWeight weight)
            : base(solver, target, weight)
        {
            mInferredWorldPosition = inferredWorldPosition;
        }

        public InferencePosition(InferenceSolver solver, Operand target, Operand source, Components.Core.Math.Point3d inferredWorldPosition, InferenceWeight weight)
            : base(solver, target, source, weight)
        {
            mInferredWorldPosition = inferredWorldPosition;
        }

        public override Components.Core.Math.Point3d InferredWorldPosition
        {
            get { return mInferredWorldPosition; }
        }
    }
}
