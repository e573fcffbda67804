/*
 * Base contract for evaluators that reduce a token queue to a single number.
 */
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    public abstract class EvaluatorInterface
    {
        //Evaluate the tokens
        public abstract bool EvalutateTokens(Queue<Token> tokenQ, out double finalVal);
    }
}
