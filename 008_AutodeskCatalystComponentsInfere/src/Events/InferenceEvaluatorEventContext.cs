using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Events
{
    /// <summary>
    /// Defines a class to hold all of the contextual information for an <see cref="InferenceEvaluator"/>
    /// </summary>
    public class InferenceEvaluatorEventContext : EventContext
    {
        /// <summary>
        /// Holds the evaluator that raised the event; the application and document come from it
        /// through the base constructor.
        /// </summary>
        private InferenceEvaluator mEvaluator;

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceEvaluatorEventContext"/> class.
        /// </summary>
        /// <param name="evaluator">The evaluator context for this event.</param>
        public InferenceEvaluatorEventContext(InferenceEvaluator evaluator)
            : base(evaluator.Application, evaluator.Document)
        {
            // The evaluator must be non-null, because the base constructor already dereferenced
            // it.
            mEvaluator = evaluator;
        }

        /// <summary>
        /// Gets the <see cref="InferenceEvaluator"/> context for this event.
        /// </summary>
        /// <value>The context of the <see cref="InferenceEvaluator"/> the evaluator context for this event.</value>
        public InferenceEvaluator InferenceEvaluator
        {
            get
            {
                return mEvaluator;
            }
        }
    }

    /// <summary>
    /// Defines a class to hold all of the contextual information for an <see cref="InferenceEvaluator"/> and one if its <see cref="InferenceSolver"/>.
    /// </summary>
    public class InferenceEvaluatorSolverEventContext : InferenceEvaluatorEventContext
    {
        private InferenceSolverContext mContext;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceEvaluatorSolverEventContext"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public InferenceEvaluatorSolverEventContext(InferenceSolverContext context)
            : base(context.InferenceEvaluator)
        {
            // Set after the base call, which reads the evaluator from this context, so the context
            // must be non-null.
            mContext = context;
        }

        /// <summary>
        /// Gets the <see cref="InferenceSolverContext"/> for the <see cref="InferenceEvaluator"/> 
        /// </summary>
        /// <value>The context of the <see cref="InferenceSolverContext"/>.</value>
        public InferenceSolverContext InferenceSolverContext
        {
            get
            {
                return mContext;
            }
        }
    }

    /// <summary>
    /// Defines a class to hold all of the contextual information for an <see cref="InferenceEvaluator"/> and an <see cref="Operand"/>.
    /// </summary>
    public class InferenceEvaluatorOperandEventContext : InferenceEvaluatorEventContext
    {
        private Operand mOperand;

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceEvaluatorOperandEventContext"/> class.
        /// </summary>
        /// <param name="operand">The operand to Snap to.</param>
        public InferenceEvaluatorOperandEventContext(Operand operand)
            : base(operand.Evaluator)
        {
            // The operand supplies its own evaluator, so the event always refers to the evaluator
            // that owns the operand.
            mOperand = operand;
        }

        /// <summary>
        /// Gets the target <see cref="Operand"/> for the <see cref="InferenceEvaluator"/> event.
        /// </summary>
        /// <value>The target <see cref="Operand"/>.</value>
        public Operand Operand
        {
            get
            {
                return mOperand;
            }
        }
    }

    /// <summary>
    /// Defines a class to hold all of the contextual information for an <see cref="InferenceEvaluator"/> and an <see cref="Operand"/> snap query.
    /// </summary>
    public class InferenceEvaluatorOperandQueryEventContext : InferenceEvaluatorOperandEventContext
    {
        /// <summary>
        /// Snapping is permitted by default; handlers must set this to false explicitly to veto the
        /// snap.
        /// </summary>
        private bool mIsPermitted = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceEvaluatorOperandQueryEventContext"/> class.
        /// </summary>
        /// <param name="operand">The operand to Snap to.</param>
        public InferenceEvaluatorOperandQueryEventContext(Operand operand)
            : base(operand)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the query resulted in accepting the current snap.
        /// </summary>
        /// <value>Returns true if snapping is permitted; otherwise returns false.</value>
        public bool IsPermitted
        {
            get
            {
                return mIsPermitted;
            }

            set
            {
                mIsPermitted = value;
            }
        }
    }

    /// <summary>
    /// Defines a class to hold all of the contextual information that is needed for a <see cref="PathedObject"/> query.
    /// </summary>
    public class InferenceEvaluatorQueryOperandsEventContext : InferenceEvaluatorEventContext
    {
        private PathedObject mPathedObject;
        private System.Collections.Generic.List<Operand> mOperands;

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceEvaluatorQueryOperandsEventContext"/> class.
        /// </summary>
        /// <param name="evaluator">The context of the <see cref="InferenceEvaluator"/> this <see cref="PathedObject"/> query is associated with.</param>
        /// <param name="pathedObject">The PathedObject to query.</param>
        public InferenceEvaluatorQueryOperandsEventContext(InferenceEvaluator evaluator, PathedObject pathedObject)
            : base(evaluator)
        {
            mPathedObject = pathedObject;
            // Starts empty for every query; handlers add the operands found on the pathed object,
            // and the list is never null.
            mOperands = new System.Collections.Generic.List<Operand>();
        }

        /// <summary>
        /// Gets the path to and including the <see cref="PathedObject"/> to query for <see cref="Operand"/>'s.
        /// </summary>
        /// <value>The <see cref="PathedObject"/> to query for <see cref="Operand"/>'s.</value>
        public PathedObject PathedObject
        {
            get
            {
                return mPathedObject;
            }
        }

        /// <summary>
        /// Gets the list of <see cref="Operand"/> resulting from the <see cref="PathedObject"/> query.
        /// </summary>
        /// <value>The list of <see cref="Operand"/>.</value>
        public System.Collections.Generic.List<Operand> Operands
        {
            get
            {
                return mOperands;
            }
        }
    }
}
