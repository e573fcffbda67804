/*
 * Trigonometric unary operators that apply Math.Sin, Cos and Tan to the right operand only,
 * because ShuntingYard passes a null left operand for unary operators. Reading with the
 * trigonometric flag forces an angle unit and scales degree input to the internal angle unit.
 */
using System;

namespace Autodesk.Catalyst.Components.ExpressionParser
{    
    public class SineOperator : EquationOperator
    {
        public SineOperator()
            : base("sin", OPERATOR_PRESEDENCE.LEVEL_NINE, OPERATOR_ASSOCIATIVITY.RIGHT, true, true)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {            
            // Math.Sin expects radians, so degree input depends on the conversion in
            // GetValue(true), and radian input passes through unscaled.
            double val = System.Math.Sin(val2.GetValue(IsTrignometric()));
            EquationOprand result = new EquationString(val.ToString());
            // The result is flagged as angular, so later non-trigonometric reads of it use
            // angle-unit conversion.
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }
    }

    public class CosineOperator : EquationOperator
    {
        public CosineOperator()
            : base("cos", OPERATOR_PRESEDENCE.LEVEL_NINE, OPERATOR_ASSOCIATIVITY.RIGHT, true, true)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            double val = System.Math.Cos(val2.GetValue(IsTrignometric()));
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }
    }

    public class TanOperator : EquationOperator
    {
        public TanOperator()
            : base("tan", OPERATOR_PRESEDENCE.LEVEL_NINE, OPERATOR_ASSOCIATIVITY.RIGHT, true, true)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            double val = System.Math.Tan(val2.GetValue(IsTrignometric()));
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }
    }
}
