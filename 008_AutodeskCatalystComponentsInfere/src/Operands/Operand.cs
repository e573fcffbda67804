/*
 * Wraps an object path from the model together with the evaluator that uses it; subclasses add
 * geometry such as points. LocalToWorldTransformation asks the path utility singleton for the
 * object's transform on each read. GetOperandsFromSource builds operands for an object by firing
 * the query-operands event. Plug-in handlers then fill the event context, and whatever list the
 * context holds afterwards is returned.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    public class Operand
    {
        private PathedObject mSource;
        private InferenceEvaluator mEvaluator;

        public Operand(InferenceEvaluator evaluator, PathedObject source)
        {
            mEvaluator = evaluator;
            mSource = source;
        }

        public PathedObject Source
        {
            get { return mSource; }
        }

        public InferenceEvaluator Evaluator
        {
            get { return mEvaluator; }
        }

        /// <summary>
        /// Not cached here: each read recomputes the transform from the source path.
        /// </summary>
        public Matrix3d LocalToWorldTransformation
        {
            get
            {
                Matrix3d mxLocalToWorld = Matrix3d.Identity;

                IPathedObjectUtility objectUtility = Singletons.PathedObjectUtility;
                mxLocalToWorld = objectUtility.CalculateTransformFromObjectPathToWorld(this.Source);

                return mxLocalToWorld;
            }
        }

        /// <summary>
        /// The base operand has no screen data to refresh; OperandPoint overrides this.
        /// </summary>
        public virtual void EvaluateScreenProjection()
        {
            return;
        }

        /// <summary>
        /// The base compares by reference only; subclasses widen this, for example OperandPoint
        /// compares world positions.
        /// </summary>
        public virtual bool IsEquivalent (Operand other)
        {
            if (other == this)
            {
                return true;
            }

            return false;
        }

        static internal List<Operand> GetOperandsFromSource(InferenceEvaluator evaluator, PathedObject pathedObject)
        {
            List<Operand> retVal = new List<Operand>();

            InferenceEvaluatorQueryOperandsEventContext queryOperandsContext = new InferenceEvaluatorQueryOperandsEventContext(evaluator, pathedObject);
            // If no handler is attached or the event group is disabled, nothing runs and the
            // returned list is whatever the context held when it was constructed.
            PlugIn.PlugIn.gInferenceEvaluatorEvents.FireQueryOperands(queryOperandsContext);

            retVal = queryOperandsContext.Operands;

            return retVal;
        }
    }
}
