using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    public class ShuntingYard : EvaluatorInterface
    {
        //Input token queue
        private Queue<Token> m_InputTokens;


        //Constructor
        public ShuntingYard()
            : base()
        {
        }

        /// <summary>
        /// Returns false on an empty queue or an empty postfix result; the passed queue is cleared
        /// afterwards.
        /// </summary>
        public override bool EvalutateTokens(Queue<Token> tokenQ, out double finalVal)
        {
                      
            bool result = true;
            double val = 0.0;

            //move the tokens to local queue
            m_InputTokens = tokenQ;

            //Check if tokens are valid
            int inputSize = m_InputTokens.Count;

            //do not proceed if count is 0
            if (inputSize != 0)
            {
                ArrayList RPNRep = ComputePostFixRepresentation();

                //if count is zero then there is something wrong with input string
                if (RPNRep.Count > 0)
                {
                    result = EvaluatePostFixRepresentation(RPNRep, out val);
                }
                else
                {
                    result = false;
                }

                //clear input tokens
                m_InputTokens.Clear(); 
            }
            else
            {
                result = false;
            }

            finalVal = val;
            return result;
        }

        //Evaluates the tokens in PostfixRepresentation
        private bool EvaluatePostFixRepresentation(ArrayList rpnRep, out double val)
        {
            bool bRetVal = true;
            val = 0;

            Stack execStk = new Stack();
            foreach (object obj in rpnRep) 
            {
                EquationOprand rightOp = null, leftOp = null;
                EquationOperator evalOp = null;

                //Operands
                if (obj is EquationOprand)
                {
                    execStk.Push(obj);
                }
                
                //Operators
                else if (obj is EquationOperator)
                {
                    evalOp = (EquationOperator)obj;

                    // Missing operands stay null, so a malformed expression fails inside Evaluate
                    // and is caught by the parser.
                    if (execStk.Count != 0)
                    {
                        rightOp = (EquationOprand) execStk.Pop();
                    }

                    // Unary operators take one operand from the stack; binary ones take two, right
                    // first.
                    if (!evalOp.IsUnary() &&
                        (execStk.Count != 0))
                    {
                        leftOp = (EquationOprand) execStk.Pop();
                    }

                    EquationOprand evalVal = evalOp.Evaluate(leftOp, rightOp);
                    execStk.Push(evalVal);
                }

            }

            // Exactly one value must remain, otherwise the expression had surplus operands.
            if (execStk.Count == 1)
            {
                val = ((EquationOprand)execStk.Pop()).GetValue();
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        //Create RPN representation of Tokens
        private ArrayList ComputePostFixRepresentation()
        {

            // Shunting-yard: operands go straight to output, operators wait on stkRPNIntr by
            // precedence.
            ArrayList rpnRep = new ArrayList();
            Stack stkRPNIntr = new Stack();

            //Compute RPN representation
            foreach (Token token in m_InputTokens) 
            {
                //Conditions and Checks
                //Is this a operand
                if (token is EquationOprand)
                {
                    //yes..avoid any checks
                    EquationOprand operand = (EquationOprand)token;
                    rpnRep.Add(operand);

                }
                else
                { 
                    //Operator

                    EquationOperator oper = token as EquationOperator;

                    if (oper != null)
                    {
                        //Is this a left bracket
                        string operType = oper.OperatorType();
                        if (operType == "(")
                        {
                            //Positive condition
                            stkRPNIntr.Push(oper);

                        }
                        //check if Right bracket
                        else if (operType == ")")
                        {
                            //precautionory measure
                            while (((EquationOperator) stkRPNIntr.Peek()).OperatorType() != "(")
                            {
                                rpnRep.Add((EquationOperator)stkRPNIntr.Pop());

                                //This indicates that there is something wrong with the expression
                                if (stkRPNIntr.Count == 0)
                                {
                                    throw new Exception("Unmatched braces!");
                                }
                            }
                            // Discards the matching "(".
                            stkRPNIntr.Pop();

                        }//End of right bracket check
                        else
                        {
                            //operator goes straight in on an empty stack, after a left bracket
                            //or when it has higher precedence than the top
                            if ((stkRPNIntr.Count == 0) ||
                                (((EquationOperator) stkRPNIntr.Peek()).OperatorType() == "(") ||
                                (oper.IsHigherPrecOperator((EquationOperator)stkRPNIntr.Peek())))
                            {
                                stkRPNIntr.Push(oper);
                                continue;
                            }

                            // Pops higher or equal precedence operators first, so "2-3-4" groups
                            // left to right; stops at "(".
                            while ((stkRPNIntr.Count != 0) && 
                                    ((oper.IsLowerPrecOperator((EquationOperator)stkRPNIntr.Peek()) ||  
                                        oper.IsEqualPrecOperator((EquationOperator)stkRPNIntr.Peek())) &&
                                    (((EquationOperator) stkRPNIntr.Peek()).OperatorType() != "(")))
                            {
                                //operator still needs to pushed into the rpn representation
                                EquationOperator tempOp = (EquationOperator)stkRPNIntr.Pop();
                                rpnRep.Add(tempOp);


                                //Check if this is the last operator
                                if (stkRPNIntr.Count == 0)
                                {
                                    break;
                                }
                            }
                            
                            //Push the new operator in
                            stkRPNIntr.Push(oper); 
                        
                        }//End of else part of left/right bracket
                    
                    }//End of if (oper != null)

                    
                }//End of else for tokens that are operator

            }//End of foreach
            

            //Are there any unmatched left bracket in the intermediate stack
            while (stkRPNIntr.Count != 0)
            {
                //there are still few things left on the stack....
                //empty them and push them into RPN representation
                EquationOperator oper = (EquationOperator)stkRPNIntr.Pop();

                //check for unmatched left bracket
                if (oper.OperatorType() == "(")
                {
                    throw new Exception("Unmatched braces");
                }

                rpnRep.Add(oper);

            }

            return rpnRep;
        }        
                    
           
    }
}
