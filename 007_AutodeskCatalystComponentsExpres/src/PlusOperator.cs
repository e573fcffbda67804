/*
 * Binary arithmetic operators and unary square root. Each one reads its operands through GetValue
 * with its trigonometric flag, which is false for all of these, and computes a double. It then
 * wraps the double in a new EquationString by formatting it and parsing it back through Evaluate
 * with a null unit. Plus and minus are at level five, multiply and divide at eight, and power and
 * SQRT at nine.
 */
using System;

namespace Autodesk.Catalyst.Components.ExpressionParser
{    
    public class PlusOperator : EquationOperator
    {
        public PlusOperator()
            : base("+", OPERATOR_PRESEDENCE.LEVEL_FIVE, OPERATOR_ASSOCIATIVITY.LEFT, false, false)
        { 
        
        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            // With the flag false, each operand is converted to its display unit unless it is
            // marked scalar, and the converted value is written back into that operand.
            double val = val1.GetValue(IsTrignometric()) + val2.GetValue(IsTrignometric());
            EquationOprand result = new EquationString(val.ToString());
            // ToString follows the current culture, so a comma decimal such as "2,5" is turned
            // back into 2.5 by the comma handling in Evaluate.
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }
    }

    public class MinusOperator : EquationOperator
    {
        public MinusOperator()
            : base("-", OPERATOR_PRESEDENCE.LEVEL_FIVE, OPERATOR_ASSOCIATIVITY.LEFT, false, false)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            double val = val1.GetValue(IsTrignometric()) - val2.GetValue(IsTrignometric());
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }       

    }

    public class MultiplyOperator : EquationOperator
    {
        public MultiplyOperator()
            : base("*", OPERATOR_PRESEDENCE.LEVEL_EIGHT, OPERATOR_ASSOCIATIVITY.LEFT, false, false)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            double val = val1.GetValue(IsTrignometric()) * val2.GetValue(IsTrignometric());
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }        
        
    }
    
    public class DivideOperator : EquationOperator
    {
        public DivideOperator()
            : base("/", OPERATOR_PRESEDENCE.LEVEL_EIGHT, OPERATOR_ASSOCIATIVITY.LEFT, false, false)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            double dividend = val1.GetValue(IsTrignometric());
            double divisor = val2.GetValue(IsTrignometric());

            double val = 0;
            // A zero divisor gives 0 rather than infinity or NaN; for example, 5 / 0 yields 0.
            if (divisor.CompareTo(0.0) != 0)
            {
                val = dividend / divisor;
            }
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        }        
        
    }
    
    public class PowerOperator : EquationOperator
    {
        public PowerOperator()
            : base("^", OPERATOR_PRESEDENCE.LEVEL_NINE, OPERATOR_ASSOCIATIVITY.RIGHT, false, false)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            // The left operand is the base and the right is the exponent; for example, 2 and 3
            // give 8.
            double val = System.Math.Pow(val1.GetValue(IsTrignometric()), val2.GetValue(IsTrignometric()));
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;
        
        }        
        
    }

    public class SQRTOperator : EquationOperator
    {
        public SQRTOperator()
            : base("SQRT", OPERATOR_PRESEDENCE.LEVEL_NINE, OPERATOR_ASSOCIATIVITY.LEFT, true, false)
        {

        }

        public override EquationOprand Evaluate(EquationOprand val1, EquationOprand val2)
        {
            // ShuntingYard pops only the right operand for unary operators, so val1 is null and
            // only val2 is read; a negative input gives NaN from Math.Sqrt.
            double val = System.Math.Sqrt(val2.GetValue(IsTrignometric()));
            EquationOprand result = new EquationString(val.ToString());
            result.Evaluate(IsTrignometric(), val.ToString(), null);
            return result;

        }        

    }
}
