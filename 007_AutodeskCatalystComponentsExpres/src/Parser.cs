using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.ExpressionParser.Properties;
using AutodeskResources = Autodesk.Catalyst.UI.CommonResources.Properties.Resources;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    /// <summary>
    /// Tokenizes, converts to postfix and evaluates one expression per ParseString call.
    /// </summary>
    public class Parser
    {

        /// <summary>
        /// 
        /// Design of parser is as follows:
        /// 1. Evaluate input string and construct tokens
        /// 
        /// </summary>
        
        //Instance of EquationOperator store
        protected EquationOperatorStore m_OperatorStore;

        //Stacks to store input tokens
        protected Stack<char> m_VarStack;

        //Stacks to tokenize input tokens
        protected Stack<char> m_OperStack;

        //Evaluation queue
        protected Queue<Token> m_TokenQ;

        /// <summary>
        /// Default unit given to second-level tokenization when a token has no unit.
        /// </summary>
        protected string m_sDefExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Output type
        protected string m_sOutputType = ParserStrings.GetParserStringResource().Linear();

        //returns canonic classes
        protected TokenUnitsDictionary m_unitsDictionary;

        //Display Document len extension
        protected string m_sDispDocLenExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Display Document Ang extension
        protected string m_sDispDocAngExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Internal Document len extension
        protected string m_sIntrDocLenExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Internal Document Ang extension
        protected string m_sIntrDocAngExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Constructor
        public Parser() 
        {

            // A single operator store is reused, so the operator instances in it are shared by
            // every call.
            m_OperatorStore = new EquationOperatorStore();

            //Initialize tokens
            m_VarStack = new Stack<char>();
            m_OperStack = new Stack<char>();

            //Initialize Token queue
            m_TokenQ = new Queue<Token>();

            m_unitsDictionary = new TokenUnitsDictionary();
        }

        //Clear all tokens from Queue
        private void ClearTokens()
        {
            m_TokenQ.Clear();
        }

        //Parse input string
        public bool ParseString(string eqnExpr, string dispLenUnit, string dispAngUnit, string intrLenUnit,
                                string intrAngUnit, string outFormat, ref double finalVal)
        {
            //Lower input string
            eqnExpr = eqnExpr.ToLower();

            //Overide user inputs
            if (dispLenUnit != null)
            {
                m_sDispDocLenExtn = dispLenUnit;
            }

            if (dispAngUnit != null)
            {
                m_sDispDocAngExtn = dispAngUnit;
            }

            if (intrLenUnit != null)
            {
                m_sIntrDocLenExtn = intrLenUnit;
            }

            if (intrAngUnit != null)
            {
                m_sIntrDocAngExtn = intrAngUnit;
            }


            //Parsing succeeds is default value of "result"
            bool result = true;

            //Populate the Output format variable
            m_sOutputType = outFormat;

            //Temporary variable to hold tokens
            List<string> tokenL1 = new List<string>();

            //Tokenize the input string
            Tokenizer tkzer = new Tokenizer(eqnExpr);

            // First-level split into operator and operand strings; failure makes the whole parse
            // fail.
            bool bTokenize = tkzer.CreateTokensLevelOne(m_OperatorStore, ref tokenL1);
            if (bTokenize)
            {
                //Populate token stacks
                bool stacksPopulated = PopulateEvaluationStacks(tokenL1);

                /* check if it has only 1 token and negate string, since in that case
                 * the evaluation becomes easy for dummy addition.
                 */
                if (m_TokenQ.Count == 1)
                {
                    //Get the token
                    EquationString str = (EquationString) m_TokenQ.Peek();

                    //if asked for ang value, but does not have a ang extn
                    //negate being parsed
                    bool bAngular = str.IsExprUnitAngular();
                    bool bLinear = str.IsExprUnitLinear();

                    if (m_sOutputType != null && m_sOutputType.CompareTo(ParserStrings.GetParserStringResource().Angular()) ==0 )
                    {
                        if (!bAngular)
                        {
                            stacksPopulated = false;
                        }
                    }

                    if (m_sOutputType != null && m_sOutputType.CompareTo(ParserStrings.GetParserStringResource().Linear()) == 0)
                    {
                        if (!bLinear)
                        {
                            stacksPopulated = false;
                        }
                    }

                    AddDummyTokens();
                }
                

                if (stacksPopulated)
                {
                    result = EvaluateExpression(out finalVal);

                    double conFact = 1.0;
                    if (outFormat != null && outFormat.CompareTo(ParserStrings.GetParserStringResource().Linear()) == 0)
                    {                     
                        // The result comes out in display units and is scaled to internal units
                        // here, e.g. 10 cm to mm gives 100.
                        conFact = m_unitsDictionary.GetConversionFactor(m_sDispDocLenExtn, m_sIntrDocLenExtn);
                                     

                    }
                    else if (outFormat != null && outFormat.CompareTo(ParserStrings.GetParserStringResource().Angular()) == 0)
                    {
                        conFact = m_unitsDictionary.GetConversionFactor(m_sDispDocAngExtn, m_sIntrDocAngExtn);
                        
                    }

                    finalVal = finalVal * conFact;


                }
                else
                {
                    result = false;
                }

                
            }
            else
            {
                result = false;

            }

            //Clear all held tokens
            ClearTokens();

            return result;
        }


        /// <summary>
        /// Any exception, including unmatched brackets, is reported as a failure with value 0.
        /// </summary>
        private bool EvaluateExpression(out double calculatedVal)
        {
            //Default parse return value is "FALSE"
            bool result = false;
            
            EvaluatorInterface evaluator = new ShuntingYard();

            try
            {
                result = evaluator.EvalutateTokens(m_TokenQ, out calculatedVal);
            }
            catch
            {
                ClearTokens();
                calculatedVal = 0.0;
            }

            return result;
        }

        private bool PopulateEvaluationStacks(List<string> refinedTokens)
        {
            //assume that the parsing will succeed
            bool retVal = true;

            // loop thru the tokens
            foreach(string sToken in refinedTokens)
            {
                //Result for find in operator dictionary
                string sDictKey = null;
                // Known operator words and symbols map to a canonical key; everything else is
                // treated as an operand.
                bool bRetVal = m_OperatorStore.FindInOperatorDictionary(sToken, out sDictKey);
                
                //Does it belong to the operator dictionary
                if (bRetVal)
                {
                   // 1. Yes...its an operator
                    m_OperatorStore.GetFromDictionary(sDictKey, ref m_TokenQ);

                }
                else
                {
                    //string token //create an operand
                    EquationString expr = new EquationString(sToken, m_sDispDocLenExtn,
                                                        m_sDispDocAngExtn, m_sIntrDocLenExtn,
                                                        m_sIntrDocAngExtn);
                    
                    //create another sBD token of the current token
                    Tokenizer sBDTokenizer = new Tokenizer(sToken);

                    //Holds expr value
                    string sExprVal = null;

                    //Holds expr unit
                    String sExprUnit = null;

                    //Take the tokenised result
                    bool bTokenzRet = sBDTokenizer.CreateTokensLevelTwo(m_sDefExtn, ref sExprVal, ref sExprUnit);

                    //if last unit is less then override it with appropriate value!

                    if (bTokenzRet && sExprUnit.CompareTo(ParserStrings.GetParserStringResource().UnitLess()) == 0 &&
                        m_sOutputType != null)
                    {
                        if (m_sOutputType.CompareTo(ParserStrings.GetParserStringResource().Linear()) == 0)
                        {
                            sExprUnit = m_sDispDocLenExtn;
                        }
                        if (m_sOutputType.CompareTo(ParserStrings.GetParserStringResource().Angular()) == 0)
                        {
                            sExprUnit = m_sDispDocAngExtn;
                        }
                    }

                    //tokenize...do not evaluate if the sub tokenization fails
                    if (bTokenzRet)
                    {
                       bool bAngular = IsAngularExtension(sExprUnit);

                       expr.Evaluate(bAngular, sExprVal, sExprUnit);

                       // Verifies the number text; a leading "0" is tried so forms like ".5" are
                       // accepted.
                       try
                       {       
                           double.Parse(sExprVal, System.Globalization.CultureInfo.InvariantCulture);
                       }
                       catch(Exception e)
                       {
                           if (e is FormatException)
                           {
                               string temp = "0";
                               temp += sExprVal;
                               try
                               {
                                   double.Parse(temp, System.Globalization.CultureInfo.InvariantCulture);

                               }
                               catch
                               {
                                   retVal = false;
                               }
                           }
                           else
                           {
                               retVal = false;
                           }
                       }
                       
                        //Check if scalar processing is requested
                        if (m_sOutputType != null && m_sOutputType.CompareTo(ParserStrings.GetParserStringResource().Scalar()) == 0)
                        {
                            expr.Scalar(true);
                           
                            
                        }
                        //put the operand in the token queue
                        m_TokenQ.Enqueue(expr);

                        
                    }
                    else
                    {
                        retVal = false;
                        // Stops at the first operand that cannot be split; earlier tokens stay
                        // queued until ClearTokens.
                        break;

                    }

                }

 
            }
            return retVal;
        }

        private bool IsAngularExtension(string extn)
        {
            bool bRetVal = false;
            //Check if extension belong to the angular processing
            if ((extn.CompareTo(AutodeskResources.IDS_COMMON_DEG) == 0) ||
                (extn.CompareTo(ExpressionParserResources.IDS_PARSER_DEGREE) == 0) ||
                (extn.CompareTo(AutodeskResources.IDS_COMMON_RAD) == 0) ||
                (extn.CompareTo(ExpressionParserResources.IDS_PARSER_RADIANS) == 0)) 
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Appends "+" then a zero operand with the same unit, so a lone value x evaluates as x +
        /// 0.
        /// </summary>
        private void AddDummyTokens()
        {
                   
            string add = "+";

            m_OperatorStore.GetFromDictionary(add, ref m_TokenQ);

            // Peek returns the head of the queue, the lone operand, not the "+" just added.
            EquationString expr = (EquationString) m_TokenQ.Peek();
            EquationString tokenClone = expr.CreateZeroValueDummy();

            m_TokenQ.Enqueue(tokenClone);
            

        }

    }
}
