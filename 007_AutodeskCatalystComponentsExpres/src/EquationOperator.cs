namespace Autodesk.Catalyst.Components.ExpressionParser
{
    /*
     * 1. This class represents Base operator in equations
     * 2. Implements properties of an operator
     * 3. This is a generic abstract class for all operators
     */
    
    public abstract class EquationOperator: Token
    {
        //operator string
        protected string m_sOpStr;

        //Presedence of operator
        protected OPERATOR_PRESEDENCE m_eOpPresedence;

        //Associativitiy of operation
        protected OPERATOR_ASSOCIATIVITY m_eOpAssociativity;

        //is it a unary operator
        protected bool m_bIsUnary;

        /// <summary>
        /// Marks sin, cos and tan, whose operand GetValue treats as an angle and converts from
        /// degrees.
        /// </summary>
        protected bool m_bIsTrignometric;

        //Base constructor for operator
        public EquationOperator(string op, OPERATOR_PRESEDENCE pre, OPERATOR_ASSOCIATIVITY asso, bool unary, bool trig) : base(TOKEN_ROLE.OPERATOR)
        {
            m_sOpStr = op;
            m_eOpPresedence = pre;
            m_eOpAssociativity = asso;
            m_bIsUnary = unary;
            m_bIsTrignometric = trig;
        }

        //Evaluates binary operation on left and right operands
        public abstract EquationOprand Evaluate(EquationOprand val1, EquationOprand val2);


        //Compares presedence between n against current operator
        protected bool ComparePrecedence(PRESEDENCE_TYPE checkType, OPERATOR_PRESEDENCE compare, OPERATOR_PRESEDENCE compareWith)
        {
            // Returns true only when the requested relation holds; each call asks about exactly
            // one relation.
            bool result = false;

            //Are they equal?
            if(checkType == PRESEDENCE_TYPE.EQUAL && compare == compareWith)
            {
                result = true;
            }

            //less than?
            if (checkType == PRESEDENCE_TYPE.LOWER && compare < compareWith)
            {
                result = true;
            }

            //greater than?
            if (checkType == PRESEDENCE_TYPE.HIGHER && compare > compareWith)
            {
                result = true;
            }

            return result;

        }

        //returns operator type
        public string OperatorType()
        {
            return m_sOpStr;
        }

        //returns presedence
        public OPERATOR_PRESEDENCE GetPresedence()
        {
            return m_eOpPresedence;
        }

        //is it a unary operator
        public bool IsUnary()
        {
            return m_bIsUnary;
        }

        //is it a trignometric op
        public bool IsTrignometric()
        {
            return m_bIsTrignometric;
        }


        //is 'this' operator of Higher Presedence as compared to toCompareWith
        public bool IsHigherPrecOperator(EquationOperator toCompareWith)
        {
            // Strictly higher only; equal precedence falls through to the pop loop in
            // ShuntingYard.
            return ComparePrecedence(PRESEDENCE_TYPE.HIGHER, m_eOpPresedence, toCompareWith.GetPresedence());
        }

        //is 'this' operator of Lower Presedence as compared to toCompareWith
        public bool IsLowerPrecOperator(EquationOperator toCompareWith)
        {
            return ComparePrecedence(PRESEDENCE_TYPE.LOWER, m_eOpPresedence, toCompareWith.GetPresedence());
        }

        //is 'this' operator of Same Presedence as compared to toCompareWith
        public bool IsEqualPrecOperator(EquationOperator toCompareWith)
        {
            return ComparePrecedence(PRESEDENCE_TYPE.EQUAL, m_eOpPresedence, toCompareWith.GetPresedence());
        }

    }
}
