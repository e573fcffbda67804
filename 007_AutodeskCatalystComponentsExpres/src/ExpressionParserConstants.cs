using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Catalyst;
using UI = Autodesk.Catalyst.UI;
using Autodesk.Catalyst.Components.ExpressionParser.Properties;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    /// <summary>
    /// Class containing the basic strings like Num/Den to be used in the Expression Parser DLL.
    /// </summary>
    public class ParserStrings
    {
        protected string m_sUnitLessNotation = ExpressionParserResources.IDS_PARSER_UNITLESS;
        protected string m_sOutLenNotation = ExpressionParserResources.OutPutCatagoryLinear;
        protected string m_sOutAngNotation = ExpressionParserResources.OutPutCatagoryAngle;
        protected string m_sOutScalarNotation = ExpressionParserResources.OutPutCatagoryScalar;
        /// <summary>
        /// One shared instance is created when the type is first used, so its strings are read from
        /// the resources under the culture current at that moment.
        /// </summary>
        private static ParserStrings m_Res = new ParserStrings();
        private ParserStrings() { }
        public string UnitLess() { return m_sUnitLessNotation; }
        public string Linear() { return m_sOutLenNotation; }
        public string Angular() { return m_sOutAngNotation; }
        public string Scalar() { return m_sOutScalarNotation; }
        public static ParserStrings GetParserStringResource()
        {
            return m_Res;
        }
    }

    /// <summary>
    /// This class generates the tokens from the basic user input expression
    /// Usage: 
    /// 1. The user expression is first tokenized into the individual operators and operands
    /// 2. The operands are then fetched and these are analyzed to split the user input DIGITS+UNIT strings into seperate Digits and Unit strings
    /// 3. Special case: If no UNIT Token is found then the default Token is asigned
    /// </summary>
    public class Tokenizer
    {
        /// <summary>
        /// The format of the user input should be an digit followed by a unit (eg: 'ft') i.e \d+[a-zA-Z]+
        /// Since the user input is accomodated in a single string
        /// This is the regular expression used in the regex object
        /// </summary>
        /// 
        #region Data
        protected Regex m_OperandTokenizerL1;
        protected Regex m_OperandTokenizerL2;
        protected string m_sExpression;
        /// <summary>
        /// Unit given to an operand that carries none. CreateTokensLevelTwo can replace it.
        /// </summary>
        protected string m_sDefaultExtn = ParserStrings.GetParserStringResource().UnitLess();
        protected TokenUnitsDictionary m_TokenUnitsDictionary;

        #endregion
        
        #region Methods
        /// <summary>
        /// Constructor to initialize the object using a expressionstring.
        /// </summary>
        /// <param name="expr">A user specified string.</param>
        public Tokenizer(string expr)
        {
            //Level1: Split all the Easy To Identify tokens i.e. Remove the operators like (,),+,-,*,^,plus any relational or trigonometric functions e.g. '=','<'; 'sin' etc
            m_sExpression = expr;
            // The whole pattern sits in one capture group, so Regex.Split keeps each matched
            // operator in the result between the operand pieces; without the group the operators
            // would be lost.
            m_OperandTokenizerL1 = new Regex(@"([+\-*/%()^]{1}|[=<>!]{1,2}|[&|]{2}|[sin]{3}|[cos]{3}|[tan]{3}|[SQRT]{4})");

            
            ///Level2: Once all the Easy Tokens are identified in Operand Tokenizer L1 the next job is to analyze the operand tokens and split the "Digit" tokens and the "Unit" tokens. So special care should be taken for any individual operand tokens containing both "Digit" and "Unit" tokens for example "ft3", "mm4.0";
            m_OperandTokenizerL2 = new Regex(@" ");

            // Initialize the TokenUnitsDictionary 
            m_TokenUnitsDictionary = new TokenUnitsDictionary();
        }

        private bool ClearBlankTokens(string[] rawTokens, out List<string> refinedTokens)
        {
            bool ReturnValue = true;
            int iCount = rawTokens.Length;
            List<string> refinedTokeString = new List<string>();
            for (int ii=0; ii< iCount; ii++)
            {
                if ((rawTokens[ii] != "") || (rawTokens[ii] != " ") || (rawTokens[ii].Length != 0))
                {
                    // Each piece is trimmed and kept only if something remains, so " 3 ft "
                    // becomes "3 ft" and whitespace-only pieces are dropped.
                    string sEntry = rawTokens[ii].Trim();
                    if(sEntry.Length !=0)
                        refinedTokeString.Add(sEntry);
                }
            }

            refinedTokens = refinedTokeString;
            return ReturnValue;
        }

        /// <summary>
        /// The list passed in through tokenList is not read; it is replaced by the refined list
        /// from ClearBlankTokens and then rewritten by AnalyzeForMinus.
        /// </summary>
        public bool CreateTokensLevelOne(EquationOperatorStore opstore, ref List<string> tokenList)
        {
            List<string> TokenList = new List<string>();
            // Split yields empty or space-only pieces where two operators are adjacent or the
            // expression starts with one, for example "(" at the front gives "" first;
            // ClearBlankTokens removes them before the minus analysis.
            string[] temp = m_OperandTokenizerL1.Split(m_sExpression);
            bool ReturnValue = ClearBlankTokens(temp, out tokenList);
            if (ReturnValue)
            {
                ReturnValue = AnalyzeForMinus(opstore, ref tokenList);
            }
            return ReturnValue;
        }

        protected bool AnalyzeForMinus(EquationOperatorStore opstore, ref List<string> tokenList)
        {
            bool ReturnValue = true;
            // The loop walks a copy because tokenList is changed in place; every change is
            // followed by a recursive call on the new list and a break, so the copy's enumerator
            // is never disturbed. Recursion stops once a full pass makes no change.
            List<string> modifyTokenList = new List<string>(tokenList);
            int iIndex = 0;
            foreach (string sToken in modifyTokenList)
            {
                string sFetchResult = null;
                if(opstore.FindInOperatorDictionary(sToken, out sFetchResult))
                {
                    if(sToken.CompareTo("-")==0)
                    {
                        if(iIndex + 1 >= modifyTokenList.Count)
                        {
                            ReturnValue = false;
                            break;
                        }
                        // A minus at the very start is unary. "-" "5ft" becomes "-5ft"; "-" "("
                        // becomes "-1" "*" "("; a leading minus followed by any other operator
                        // makes the whole analysis return false.
                        if(iIndex == 0)
                        {
                            string sNextToken = modifyTokenList.ElementAt(iIndex+1);
                            if(!opstore.FindInOperatorDictionary(sNextToken, out sFetchResult))
                            {
                                // This is the case where a digit follows the Minus sign
                                // Take the next digit and assign the product as the first element of the token and remove the rest
                                string sSumToken = sToken;
                                sSumToken +=sNextToken;
                                tokenList.RemoveAt(iIndex);
                                tokenList.RemoveAt(iIndex);
                                tokenList.Insert(iIndex,sSumToken);
                                // Retry the process with the modified Token List here
                                ReturnValue = AnalyzeForMinus(opstore, ref tokenList);
                                // If no modificatIons are done to the Token list this will not be repeated again IN the LOOP
                                break;
                            }
                            else if(sNextToken.CompareTo("(")==0)
                            {
                                tokenList.RemoveAt(iIndex);
                                tokenList.Insert(iIndex, "-1");
                                tokenList.Insert(iIndex+1, "*");
                                ReturnValue = AnalyzeForMinus(opstore, ref tokenList);
                                break;
                            }
                            else
                            {
                                ReturnValue = false;
                                break;
                            }
                        }
                      
                        // Every path in the index 0 branch breaks, so from here iIndex is at least
                        // 1 and the previous token exists.
                        string sPreviousToken = modifyTokenList.ElementAt(iIndex-1);
                        string sNxtToken = modifyTokenList.ElementAt(iIndex+1);
                        string sPrevOperator = null;
                        string sNxtOperator = null;
                        if (opstore.FindInOperatorDictionary(sPreviousToken, out sPrevOperator) && !opstore.FindInOperatorDictionary(sNxtToken, out sNxtOperator))
                        {
                            // A ")" before the minus means it subtracts from a closed group, as in
                            // "(x+2) - 4", so the tokens are left as they are.
                            if(sPrevOperator.CompareTo(")")==0)
                            {
                                // In this case the operator is between to '(X+2) - 4)' We dont want to process this case.
                                iIndex++;
                                continue;
                            }
                            
                            //If we reach here this means that the previous token is an operator and the next token is an operand
                            // This is the case where a digit follows the Minus sign
                            // Take the next digit and assign the product as the first element of the token and remove the rest
                            string sSumToken = sToken;
                            // Example: "3" "*" "-" "2" becomes "3" "*" "-2", the minus joined to
                            // the operand after it.
                            sSumToken +=sNxtToken;
                            tokenList.RemoveAt(iIndex);
                            tokenList.RemoveAt(iIndex);
                            tokenList.Insert(iIndex,sSumToken);
                            // Retry the process with the modified Token List here
                            ReturnValue = AnalyzeForMinus(opstore, ref tokenList);
                            // If no modificatIons are done to the Token list this will not be repeated again IN the LOOP
                            break;
                        }
                        // This is the case where we need to do "(1 + x * (-x^2+2))" and we insert the "-1 *" which will convert the ")" to a operand type token
                        else if(opstore.FindInOperatorDictionary(sPreviousToken, out sPrevOperator) && opstore.FindInOperatorDictionary(sNxtToken, out sNxtOperator) && sNxtOperator.CompareTo("(")==0 && sPrevOperator.CompareTo(")")!=0)
                        {
                            // Example: "x" "*" "-" "(" "a" ")" becomes "x" "*" "(" "-1" "*" "("
                            // "a" ")" ")". The new outer "(" keeps the -1 factor bound to the
                            // negated group only.
                            tokenList.RemoveAt(iIndex);
                            tokenList.Insert(iIndex, "(");
                            tokenList.Insert(iIndex+1, "-1");
                            tokenList.Insert(iIndex+2, "*");
                            // The count starts at 1 for the original "(" now at iIndex+3, so the
                            // scan begins at iIndex+4. When the count falls to 0 at its matching
                            // ")", the closing ")" for the inserted "(" is put next to it. If no
                            // match is found, nothing is inserted.
                            int iOpeningParanthesis=1;
                            for(int jj = iIndex + 4; jj< tokenList.Count;jj++)
                            {
                                string sTempToken = tokenList[jj];
                                if(sTempToken.CompareTo("(") == 0)
                                    iOpeningParanthesis++;
                                if(sTempToken.CompareTo(")")==0)
                                    iOpeningParanthesis--;
                                if(iOpeningParanthesis == 0)
                                {
                                    tokenList.Insert(jj, ")");
                                    break;
                                }
                            }
                            ReturnValue = AnalyzeForMinus(opstore, ref tokenList);
                            break;
                        }
                    }
                }
                iIndex++;
            }
            return ReturnValue;
        }
        public bool CreateTokensLevelTwo(string defaultExtn, ref string expr1, ref string expr2)
        {
            // Passing null keeps the current default, which starts as the unitless resource
            // string.
            if (defaultExtn != null)
                m_sDefaultExtn = defaultExtn;
            string Digit = null;
            string Unit = null;
            // SplitTokenL2 gives the text before the first space as Digit and the rest as Unit;
            // AdvanceTokenAnalysis then checks both and may re-split them.
            bool returnValue = SplitTokenL2(out Digit, out Unit);
            if (returnValue) //Check to make sure the Unit is a viable unit and the Digit is a proper numeric
            {
                bool iTryAgain = AdvanceTokenAnalysis(ref Digit, ref Unit);
                if (iTryAgain)
                {
                    expr1 = Digit;
                    expr2 = Unit;
                }
                else
                {
                    returnValue = false;
                }
            }
            return returnValue;
        }
        private bool AdvanceTokenAnalysis(ref string expr1, ref string expr2)
        {
            // In case the retry is successfull this will reassign the expr1 and expr2 so that this should be reflected back to the calling function
            bool bReturnValue = false;
            string Digit = expr1;
            string Unit = expr2;
            //Check to make sure the Unit is a viable unit and the Digit is a proper numeric
            bool bIsDigit = IsTokenPureNumber(Digit);
            bool bIsUnit = IsTokenUnitString(Unit);
            if (bIsDigit && bIsUnit)
            {
                bReturnValue = true;
                expr1 = Digit;
                expr2 = Unit;
            }
            //If only one of the conditions is valid then try an opposite test and return true if they are valid
            else
            {
                // An unknown unit leaves the result false; only the digit re-split below can turn
                // it true.
                if (!bIsUnit)
                {
                    //Try to go back and re look at the expression in order to split the "Digit" and "Unit" tokens
                    bReturnValue = false;
                }
                if (!bIsDigit)
                {
                    // Handles input without a space such as "12ft". Splitting "12ft" by the unit
                    // key "ft" gives ["12"]; splitting "12ft" by "12" gives ["ft"]; so Digit
                    // becomes "12" and Unit "ft". The first key that occurs in the text ends the
                    // search whether or not the second split succeeds, and keys are tried in
                    // dictionary enumeration order.
                    string[] separators = CreateStringSeparator();
                    StringSplitOptions removeEmptyEntries = StringSplitOptions.RemoveEmptyEntries;
                    foreach (string sep in separators)
                    {
                        string[] seperators = new string[] { sep };
                        string[] splitStr = Digit.Split(seperators, removeEmptyEntries);
                        if (splitStr.Length == 1 && Digit.CompareTo(splitStr[0]) != 0)
                        {
                            string[] splitStr2 = Digit.Split(splitStr, removeEmptyEntries);
                            if (splitStr2.Length == 1)
                            {
                                expr2 = splitStr2[0];
                                expr1 = splitStr[0];
                                bReturnValue = true;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
             
            return bReturnValue;
        }
        private bool SplitTokenL2(out string expr1, out string expr2)
        {

            bool retValue = true;

            /// Split the second token of form 'ddd mmmm' i.e. contains a white space using the regex 2nd token
            string[] temp = m_OperandTokenizerL2.Split(m_sExpression);
            int ISize = temp.Length;
            string Digit = null;
            string Unit = null;

            // An empty expression still yields one empty piece, so Digit is "" and the default
            // unit is used.
            if (ISize == 0)
            {
                retValue = false;
            }
            else if (ISize > 0 && ISize <3)
            {
                Digit = temp[0].Trim();
                if (ISize > 1)
                {
                    // Example: "12 ft" gives Digit "12" and Unit "ft"; "12" alone gets the default
                    // unit.
                    Unit = temp[1].Trim();
                }
                else  // Dont do since ALL tokens do not have a unit string example in case of ARC the input has to be a unit less prereq
                {
                    // Apply the default unit 
                    Unit = m_sDefaultExtn;
                }
            }
            else
            {
                /// This case though rare could occur if the Input string has more than 1 whilte space consecutively
                Digit = temp[0].Trim();
                // With several spaces, the pieces after the first are joined without spaces. "12
                // ft" splits to "12", "", "ft" and gives Unit "ft".
                for(int i = 1; i < ISize; i++)
                {
                    Unit += temp[i];
                }
            }

            expr1 = Digit;
            expr2 = Unit;
            return retValue;
        }
        private bool IsTokenPureNumber(string expr)
        {
            bool bReturnValue = true;

            try
            {
                // InvariantCulture makes "." the decimal separator whatever the user's locale is.
                double test = double.Parse(expr, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch(Exception eX)
            {
                // Only a FormatException gets a second try, with "0" put in front of the text; any
                // other exception, such as the one for null, makes the token not a number.
                if(eX is FormatException)
                {
                    string sTemp="0";
                    sTemp += expr;
                    try
                    {
                        double test=double.Parse(sTemp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        bReturnValue = false;
                    }
                }
                else
                {
                    bReturnValue = false;
                }
            }
                
            return bReturnValue;
            
        }
        private bool IsTokenUnitString(string expr)
        {
            bool bReturnValue = false;

            bReturnValue = m_TokenUnitsDictionary.IsTokenUnitString(expr);

            return bReturnValue;
        }
        private string[] CreateStringSeparator()
        {
            return m_TokenUnitsDictionary.CreateStringSeparator();
        }
        #endregion
    }
    
    /// <summary>
    /// Class corresponding to the unitsDictionary contains all the possible viable units and also contains all the conversions to the standard base units
    /// </summary>
    public class TokenUnitsDictionary
    {
        #region Data
        protected Dictionary<string, string> m_unitDictionary;
        protected Dictionary<string, double> m_unitConversionFactor;
        #endregion Data

        #region Methods
        public TokenUnitsDictionary()
        {
            //Load default strings and also Parser specific strings like ExpressionParserResources.IDS_PARSER_UNITLESS etc
            m_unitDictionary = new Dictionary<string, string>();
            m_unitConversionFactor = new Dictionary<string,double>();
            InitUnitsDictionary();
        }

        /// <summary>
        /// Every accepted spelling maps to one key from the common resources, and only those keys
        /// have conversion factors. Factors convert to the base unit: centimeters for length,
        /// radians for angle.
        /// </summary>
        private void InitUnitsDictionary()
        {
            //Length displayed Units: Millimeters, Centimeters, Meters, Feet, Inch
            // Base Units: Linear: Centimeters
            // Base Units: Angular: Radians
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_MM, UI.CommonResources.Properties.Resources.IDS_COMMON_MM);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_MILIIMETER, UI.CommonResources.Properties.Resources.IDS_COMMON_MM);
            // Example: 25 mm * 0.1 = 2.5 cm.
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_MM, (0.1));
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_CM, UI.CommonResources.Properties.Resources.IDS_COMMON_CM);
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_CM, UI.CommonResources.Properties.Resources.IDS_COMMON_CM);
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_CM, (1.0));
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_M, UI.CommonResources.Properties.Resources.IDS_COMMON_M);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_METER, UI.CommonResources.Properties.Resources.IDS_COMMON_M);
            // Example: 2 m * 100 = 200 cm.
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_M, (100.0));
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_FT, UI.CommonResources.Properties.Resources.IDS_COMMON_FT);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_FOOT, UI.CommonResources.Properties.Resources.IDS_COMMON_FT);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_FEET, UI.CommonResources.Properties.Resources.IDS_COMMON_FT);
            // Example: 1 ft * 30.48 = 30.48 cm; against inches, 30.48 / 2.54 = 12.
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_FT, (30.48));
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_INCH, UI.CommonResources.Properties.Resources.IDS_COMMON_INCH);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_INCH, UI.CommonResources.Properties.Resources.IDS_COMMON_INCH);
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_INCH, (2.540));
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_DEG, UI.CommonResources.Properties.Resources.IDS_COMMON_DEG);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_DEGREE, UI.CommonResources.Properties.Resources.IDS_COMMON_DEG);
            // Example: 90 deg * 0.01745... = 1.5708 rad.
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_DEG, (0.0174532925199432957692222967207634)); //1 Degree = (Pi/180) radians
            AddToDictionaty(UI.CommonResources.Properties.Resources.IDS_COMMON_RAD, UI.CommonResources.Properties.Resources.IDS_COMMON_RAD);
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_RADIANS, UI.CommonResources.Properties.Resources.IDS_COMMON_RAD);
            m_unitConversionFactor.Add(UI.CommonResources.Properties.Resources.IDS_COMMON_RAD, (1.0));
            // Least priority is for Unitless
            AddToDictionaty(ExpressionParserResources.IDS_PARSER_UNITLESS, ExpressionParserResources.IDS_PARSER_UNITLESS); // NO Unit type
            m_unitConversionFactor.Add(ExpressionParserResources.IDS_PARSER_UNITLESS, 1.0);
        }
        /// <summary>
        /// The first mapping for a key wins. Spellings already present, such as a parser string
        /// equal to a common one, are skipped without error.
        /// </summary>
        private void AddToDictionaty(string key, string value)
        {
            try
            {
                if(!m_unitDictionary.ContainsKey(key))
                {
                    m_unitDictionary.Add(key, value);
                }
            }
            catch
            {
            }
        }
        public bool IsTokenUnitString(string expr)
        {
            bool bReturnValue = false;

            bReturnValue = m_unitDictionary.ContainsKey(expr);

            return bReturnValue;
        }

        /// <summary>
        /// On success unitDict holds the canonical key the spelling maps to, which is the key the
        /// factor table uses.
        /// </summary>
        public bool IsTokenUnitString(string unitUser, ref string unitDict)
        {
            bool bReturnValue = false;

            bReturnValue = m_unitDictionary.ContainsKey(unitUser);

            if (bReturnValue)
            {
                bReturnValue = m_unitDictionary.TryGetValue(unitUser, out unitDict);
            }

            return bReturnValue;
        }
        /// <summary>
        /// Every accepted spelling is returned, which lets the tokenizer cut units out of operands
        /// that have no space.
        /// </summary>
        public string[] CreateStringSeparator()
        {
            List<string> tokenKeyStrings = new List<string>();
            Dictionary<string, string>.KeyCollection keys = m_unitDictionary.Keys;
            foreach (string key in keys)
            {
                tokenKeyStrings.Add(key);
            }
            return tokenKeyStrings.ToArray();
        }

        /// <summary>
        /// A null unit gives 1.0; a spelling that is not in the dictionary gives 0.0.
        /// </summary>
        public double GetConversionFactor(string sUnit)
        {
            string sDictUnit=null;
            double fConvFactor = 0.0;
            if (sUnit != null)
            {
                bool retVal = IsTokenUnitString(sUnit, ref sDictUnit);
                if (retVal)
                {
                    retVal = m_unitConversionFactor.TryGetValue(sDictUnit, out fConvFactor);
                }
            }
            else
            {
                fConvFactor = 1.0;
            }
            return fConvFactor;
        }

        /// This method could be a reuseable methos for conversions from any Unit to any other unit belonging to that baseType
        public double GetConversionFactor(string fromUnit, string toUnit)
        {
            string sFromDictUnit = null;
            string sToDictUnit = null;
            double returnVal =1.0;
            if (fromUnit != null && toUnit != null)
            {
                bool bFromIsUnit = IsTokenUnitString(fromUnit, ref sFromDictUnit);
                bool bToIsUnit = IsTokenUnitString(toUnit, ref sToDictUnit);
                if (bFromIsUnit && bToIsUnit)
                {
                    double fFromRatio=0.0;
                    m_unitConversionFactor.TryGetValue(sFromDictUnit, out fFromRatio);
                    double fToRatio=0.0;
                    m_unitConversionFactor.TryGetValue(sToDictUnit, out fToRatio);
                    returnVal = fFromRatio/fToRatio;
                }
            }
            return returnVal;

        }
        #endregion
    }

    /// <summary>
    /// Enumration for the token role
    /// Role describing if the token is NOT USED; or OPERATOR or OPERAND
    /// </summary>
    public enum TOKEN_ROLE
    {
        NOUSE,
        OPERATOR,
        OPRAND,
    };
    /// <summary>
    /// Enumration for the Presedence level
    /// 
    /// </summary>
    public enum OPERATOR_PRESEDENCE
    {
        LEVEL_ZERO,
        LEVEL_ONE,
        LEVEL_TWO,
        LEVEL_THREE,
        LEVEL_FOUR,
        LEVEL_FIVE,
        LEVEL_SIX,
        LEVEL_SEVEN,
        LEVEL_EIGHT,
        LEVEL_NINE,
        LEVEL_TEN,
    };
    /// <summary>
    /// Enumration for the Presedence Precedence
    /// </summary>
    public enum PRESEDENCE_TYPE
    {
        LOWER,
        EQUAL,
        HIGHER,
    };
    /// <summary>
    /// Enumration for the operator Associativity
    /// </summary>
    public enum OPERATOR_ASSOCIATIVITY
    {
        NONE,
        LEFT,
        RIGHT,
    };

}
