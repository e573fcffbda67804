/*
 * Opening bracket token at level-zero precedence with no associativity. ShuntingYard uses it only
 * for grouping, and its Evaluate returns null.
 */
namespace Autodesk.Catalyst.Components.ExpressionParser
{
    public class LeftBracketOperator : EquationOperator
    {
        public LeftBracketOperator()
            : base("(", OPERATOR_PRESEDENCE.LEVEL_ZERO, OPERATOR_ASSOCIATIVITY.NONE, false, false)
        {
        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            EquationOprand result = null;

            return result;
        }

    }
}
