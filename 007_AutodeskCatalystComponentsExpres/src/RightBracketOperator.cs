/*
 * Closing bracket token. ShuntingYard pops operators back to the matching opening bracket and
 * drops both, so its Evaluate just returns null.
 */
namespace Autodesk.Catalyst.Components.ExpressionParser
{
    public class RightBracketOperator : EquationOperator
    {
        public RightBracketOperator()
            : base(")", OPERATOR_PRESEDENCE.LEVEL_ZERO, OPERATOR_ASSOCIATIVITY.NONE, false, false)
        {
        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            EquationOprand result = null;

            return result;
        }
    }
    
}
