using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    public class EquationOperatorStore
    {
        //Holds all the opeartors
        protected Dictionary<string, string> mOperatorDictionary;

        //DIctionary of tokens
        protected Dictionary<string, Token> mOperatorDictionary2;

        //Constructor
        public EquationOperatorStore()
        {
            //Initialize the operator dictionary
            mOperatorDictionary = new Dictionary<string, string>();
            // Maps every accepted spelling to its canonical operator key.
            InitOperatorDictionary();
            
            mOperatorDictionary2 = new Dictionary<string, Token>();
            // Maps canonical keys to single shared operator instances.
            InitOperatorDictionary2();
        }

        private void InitOperatorDictionary2()
        {
            //Add new operator
            mOperatorDictionary2.Add("+", new PlusOperator());
            // Word aliases duplicate the symbol entries; both dictionaries must stay in step.
            mOperatorDictionary2.Add("plus", new PlusOperator());

            //Minus operator
            mOperatorDictionary2.Add("-", new MinusOperator());
            mOperatorDictionary2.Add("minus", new MinusOperator());

            //Divide Operator
            mOperatorDictionary2.Add("/", new DivideOperator());
            mOperatorDictionary2.Add("divide", new DivideOperator());

            //Multiply Operator
            mOperatorDictionary2.Add("*", new MultiplyOperator());
            mOperatorDictionary2.Add("multiply", new MultiplyOperator());

            //Left Bracket
            mOperatorDictionary2.Add("(", new LeftBracketOperator());

            //Right Bracket
            mOperatorDictionary2.Add(")", new RightBracketOperator());

            //Trignometric SIN function
            mOperatorDictionary2.Add("sin", new SineOperator());

            //Trignometric COS function
            mOperatorDictionary2.Add("cos", new CosineOperator());

            //Trignometric TAN function
            mOperatorDictionary2.Add("tan", new TanOperator());

            //POW function
            mOperatorDictionary2.Add("^", new PowerOperator());

            //SQRT function
            mOperatorDictionary2.Add("SQRT", new SQRTOperator());
        }

        //Initializes the operator dictionary
        private void InitOperatorDictionary()
        { 
            //Add new operator
            mOperatorDictionary.Add("+", "+");
            mOperatorDictionary.Add("plus", "+");

            //Minus operator
            mOperatorDictionary.Add("-", "-");
            mOperatorDictionary.Add("minus", "-");

            //Divide Operator
            mOperatorDictionary.Add("/", "/");
            mOperatorDictionary.Add("divide", "/");

            //Multiply Operator
            mOperatorDictionary.Add("*", "*");
            mOperatorDictionary.Add("multiply", "*");

            //Left Bracket
            mOperatorDictionary.Add("(", "(");

            //Right Bracket
            mOperatorDictionary.Add(")", ")");

            //Trignometric SIN function
            mOperatorDictionary.Add("sin", "sin");

            //Trignometric COS function
            mOperatorDictionary.Add("cos", "cos");

            //Trignometric TAN function
            mOperatorDictionary.Add("tan", "tan");

            //POW function
            mOperatorDictionary.Add("^", "^");

            //SQRT function
            mOperatorDictionary.Add("SQRT", "SQRT");
            // Only "sqrt" can match after ParseString lowercases input; the other spellings are
            // kept for direct callers.
            mOperatorDictionary.Add("Sqrt", "SQRT");
            mOperatorDictionary.Add("sqrt", "SQRT");

        }
        
        //Search in dictionary
        public bool FindInOperatorDictionary(string toFind, out string found)
        {
            bool result = false;

            result = mOperatorDictionary.TryGetValue(toFind,out found);

            return result;

        }

        //Returns the operator from dictionary
        public void GetFromDictionary(string op, ref Queue<Token> tokenQ)
        {
            Token retToken = null;
            // An unknown key enqueues nothing.
            bool result = mOperatorDictionary2.TryGetValue(op, out retToken);
            if (result)
            {
                //Push the token in Queue..NO OTHER PROCESSES needed here
                tokenQ.Enqueue(retToken);
            }
        }

        
    }
}
