/*
 * Provides the inference evaluator's three notifications: world position updated, target operand
 * permitted, and query operands. Each event is backed by a private delegate field. Adding or
 * removing a handler replaces that field with whatever the base class's IncrementListeners or
 * DecrementListeners returns, cast back to the handler type. Each Fire method calls the matching
 * delegate synchronously with the caller's context. It returns without doing anything when no
 * handler is attached or when the base Enabled flag is off. The enable and disable hooks are
 * empty, so turning the group off only suppresses firing and keeps subscribed handlers. The
 * group's identity comes from the constant registered in Globals.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Components.Inferencing.Events
{
    public class InferenceEvaluatorEvents : Components.Framework.Events.Events
    {
        /// <summary>
        /// One delegate field per event; null means no handlers are attached, which the Fire
        /// methods check before invoking.
        /// </summary>
        private InferenceEvaluatorSolverEventContextHandler mOnInferenceEvaluatorWorldPositionUpdated;
        private InferenceEvaluatorOperandQueryEventContextHandler mOnInferenceEvaluatorEventTargetOperandPermitted;
        private InferenceEvaluatorQueryOperandsEventContextHandler mOnInferenceEvaluatorQueryOperands;

        public InferenceEvaluatorEvents(Application application)
            : base(application)
        {
        }

        public event InferenceEvaluatorSolverEventContextHandler OnInferenceEvaluatorEventWorldPositionUpdated
        {
            add
            {
                // The cast requires the base to hand back a delegate of this exact handler type,
                // otherwise adding the handler throws.
                mOnInferenceEvaluatorWorldPositionUpdated = (InferenceEvaluatorSolverEventContextHandler)base.IncrementListeners(mOnInferenceEvaluatorWorldPositionUpdated, value);
            }

            remove
            {
                mOnInferenceEvaluatorWorldPositionUpdated = (InferenceEvaluatorSolverEventContextHandler)base.DecrementListeners(mOnInferenceEvaluatorWorldPositionUpdated, value);
            }
        }

        public event InferenceEvaluatorOperandQueryEventContextHandler OnInferenceEvaluatorEventTargetOperandPermitted
        {
            add
            {
                mOnInferenceEvaluatorEventTargetOperandPermitted = (InferenceEvaluatorOperandQueryEventContextHandler)base.IncrementListeners(mOnInferenceEvaluatorEventTargetOperandPermitted, value);
            }

            remove
            {
                mOnInferenceEvaluatorEventTargetOperandPermitted = (InferenceEvaluatorOperandQueryEventContextHandler)base.DecrementListeners(mOnInferenceEvaluatorEventTargetOperandPermitted, value);
            }
        }

        public event InferenceEvaluatorQueryOperandsEventContextHandler OnInferenceEvaluatorEventQueryOperandsEvent
        {
            add
            {
                mOnInferenceEvaluatorQueryOperands = (InferenceEvaluatorQueryOperandsEventContextHandler)base.IncrementListeners(mOnInferenceEvaluatorQueryOperands, value);
            }

            remove
            {
                mOnInferenceEvaluatorQueryOperands = (InferenceEvaluatorQueryOperandsEventContextHandler)base.DecrementListeners(mOnInferenceEvaluatorQueryOperands, value);
            }
        }

        public void FireOnInferenceEvaluatorWorldPositionUpdated(InferenceEvaluatorSolverEventContext context)
        {
            // Returning on null avoids invoking a missing delegate when nobody has subscribed.
            if (mOnInferenceEvaluatorWorldPositionUpdated == null)
                return;
            // Disabling the group drops the call here rather than unsubscribing, so handlers
            // resume receiving once Enabled is true again.
            if (!base.Enabled)
                return;

            // Handlers run in order on the caller's thread and may write results back into the
            // shared context object.
            mOnInferenceEvaluatorWorldPositionUpdated(context);
        }

        public void FireTargetOperandPermitted(InferenceEvaluatorOperandQueryEventContext context)
        {
            if (mOnInferenceEvaluatorEventTargetOperandPermitted == null)
                return;
            if (!base.Enabled)
                return;

            mOnInferenceEvaluatorEventTargetOperandPermitted(context);
        }

        public void FireQueryOperands(InferenceEvaluatorQueryOperandsEventContext context)
        {
            // For query operands, an early return leaves the context's Operands list as it was,
            // which is what Operand.GetOperandsFromSource then returns.
            if (mOnInferenceEvaluatorQueryOperands == null)
                return;
            if (!base.Enabled)
                return;

            mOnInferenceEvaluatorQueryOperands(context);
        }

        /// <summary>
        /// Nothing needs to be set up or torn down here because the Fire methods test Enabled on
        /// every call.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        public override string UniqueIdentifier
        {
            get { return Globals.RegisteredEvents.InferenceEvaluatorEvents.UniqueId; }
        }
    }
}
