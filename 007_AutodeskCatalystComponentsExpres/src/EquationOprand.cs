/*
 * Operand tokens: numbers with a unit suffix that the parser builds and the operators consume.
 * Evaluate parses the number text and stores the unit. GetValue(bool) then converts the stored
 * value in place: for trigonometric use it goes into the internal angle unit, otherwise into the
 * display length or angle unit, and scalars skip conversion. The display and internal unit names
 * come from the four-argument constructor, while the parameterless form keeps the unitless
 * defaults, as operator results do. EquationString adds the raw token text, a zero-valued clone
 * used to pad single-operand input, and checks for the kind of unit.
 */
using System;
using System.Linq;
using Autodesk.Catalyst.Components.ExpressionParser.Properties;
using AutodeskResources = Autodesk.Catalyst.UI.CommonResources.Properties.Resources;

namespace Autodesk.Catalyst.Components.ExpressionParser
{
    /*
  * 1. This class represents Base operand in equations
  * 2. Implements properties of an operand
  * 3. This is a generic abstract class for an operand
  */

    public abstract class EquationOprand : Token
    {
        //Holds 'value' part of string
        //Ex. For equation:- "sin 100 cm"; Represents "100"
        protected string m_sExprNumber;

        //Holds 'Unit' part of string
        //Ex. For equation:- "sin 100 cm"; Represents "cm"
        protected string m_sExprUnit;

        //Holds numeric value of the operand
        protected double m_dUnitVal;

        /// <summary>
        /// Each operand creates its own units dictionary, used for conversion factors in GetValue.
        /// </summary>
        protected TokenUnitsDictionary m_unitsDictionary;

        //is it angular?
        protected bool m_bAngular;

        //Display Document len extension
        protected string m_sDispDocLenExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Display Document Ang extension
        protected string m_sDispDocAngExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Internal Document len extension
        protected string m_sIntrDocLenExtn = ParserStrings.GetParserStringResource().UnitLess();

        //Internal Document Ang extension
        protected string m_sIntrDocAngExtn = ParserStrings.GetParserStringResource().UnitLess();

        //is the token a scalar(no unit)
        protected bool m_nIsScalar;

        /// <summary>
        /// Takes the display and internal length and angle unit names that GetValue later converts
        /// between.
        /// </summary>
        public EquationOprand(string dispLenUnit, string dispAngUnit, string intrLenUnit, string intrAngUnit) : 
                                    base(TOKEN_ROLE.OPRAND)
        {
            m_unitsDictionary = new TokenUnitsDictionary();
            m_sDispDocLenExtn = dispLenUnit;
            m_sDispDocAngExtn = dispAngUnit;
            m_sIntrDocLenExtn = intrLenUnit;
            m_sIntrDocAngExtn = intrAngUnit;
            
        }

        /// <summary>
        /// Leaves all four unit fields at the unitless resource string; operator results are built
        /// through this path.
        /// </summary>
        public EquationOprand() : base(TOKEN_ROLE.OPRAND)
        {
            m_unitsDictionary = new TokenUnitsDictionary();
            
        }

        /// <summary>
        /// Implementations store the parsed number and unit text and return the numeric value; the
        /// flag marks the unit as angular.
        /// </summary>
        public abstract double Evaluate(bool bIsTrignometric, string val1, string val2);

        #region GetValue()
        //Get the Numeric equivalent of operand
        public double GetValue(bool bIsTrignometric)
        {
            
            // Trigonometric path: the unit is forced to an angle unit and only degree units are
            // scaled, so radian input comes back unchanged.
            if (bIsTrignometric)
            {
                //if unit is LESS, set the unit as doc ang extension
                if (m_sExprUnit == ParserStrings.GetParserStringResource().UnitLess())
                {
                    // A unitless number is taken to be in the display angle unit.
                    m_sExprUnit = m_sDispDocAngExtn;

                }

                //Check if the extension is in range for degrees/rad
                if (!(m_sExprUnit.CompareTo(AutodeskResources.IDS_COMMON_DEG) == 0) &&
                    !(m_sExprUnit.CompareTo(ExpressionParserResources.IDS_PARSER_DEGREE) == 0) &&
                    !(m_sExprUnit.CompareTo(AutodeskResources.IDS_COMMON_RAD) == 0) &&
                    !(m_sExprUnit.CompareTo(ExpressionParserResources.IDS_PARSER_RADIANS) == 0))
                {
                    //if the input unit is something else, override it with
                    //disp ang extension
                    m_sExprUnit = m_sDispDocAngExtn;
                }

                //Check if the input is in the range, if yes proceed normally
                if ((m_sExprUnit.CompareTo(AutodeskResources.IDS_COMMON_DEG) == 0) ||
                    (m_sExprUnit.CompareTo(ExpressionParserResources.IDS_PARSER_DEGREE) == 0))
                {
                    // Scales the stored value in place; for example, if the factor from degrees to
                    // the internal unit is pi/180, then 90 becomes about 1.5708.
                    m_dUnitVal *= m_unitsDictionary.GetConversionFactor(m_sExprUnit, m_sIntrDocAngExtn);

                }


            }

            //not trignometric and not scalar
            else if(!m_nIsScalar)
            {
                // Non-scalar path: converts from the expression unit to the display unit of the
                // same kind, chosen by m_bAngular, and a unitless value is treated as already
                // being in that display unit.
                string fromExtn=null, toExtn = null;
                //Compare angular or linear
                if (m_bAngular)
                {
                    //check if unit is unitless...if yes override with display doc ang extn 
                    if (m_sExprUnit == ParserStrings.GetParserStringResource().UnitLess())
                    {
                        m_sExprUnit = m_sDispDocAngExtn;

                    }

                    fromExtn = m_sExprUnit;
                    toExtn = m_sDispDocAngExtn;
                }
                else
                {
                    //check if unit is unitless...if yes override with display doc len extn
                    if (m_sExprUnit == ParserStrings.GetParserStringResource().UnitLess())
                    {
                        m_sExprUnit = m_sDispDocLenExtn;

                    }

                    fromExtn = m_sExprUnit;
                    toExtn = m_sDispDocLenExtn;
                }
                                

                // For example, a value of 2 with unit cm and a cm-to-display factor of 10 is
                // stored and returned as 20.
                m_dUnitVal *= m_unitsDictionary.GetConversionFactor(fromExtn, toExtn);
            }

            // The field itself is overwritten, so this converted number is also what a later
            // GetValue() returns.
            return m_dUnitVal;
        
        }

        /// <summary>
        /// Returns the stored value with no unit handling; ShuntingYard reads the final stack
        /// result through this overload.
        /// </summary>
        public double GetValue()
        {

            return m_dUnitVal;
        }

        #endregion
    }


    /// <summary>
    /// Concrete operand that also keeps the original token text.
    /// </summary>
    public class EquationString : EquationOprand
    {
        /// <summary>
        /// Raw token text, or the formatted number for operator results.
        /// </summary>
        protected string m_sTokenString;

        //Constructor with parameters
        public EquationString(string expr1, string dispLenUnit, string dispAngUnit, string intrLenUnit, string intrAngUnit)
            : 
        base(dispLenUnit, dispAngUnit, intrLenUnit, intrAngUnit)
        {
            m_sTokenString = expr1;
        
        }

        /// <summary>
        /// Used by operators for their results, so the units stay at the unitless defaults and
        /// m_nIsScalar stays false.
        /// </summary>
        public EquationString(string expr1)
        {
            m_sTokenString = expr1;
            
        }

        /// <summary>
        /// Copies the fields so that a clone converts with the same units; CreateZeroValueDummy
        /// builds its copy through this constructor.
        /// </summary>
        protected EquationString(EquationString toCopy)
        {
            m_bAngular = toCopy.m_bAngular;
            m_dUnitVal = toCopy.m_dUnitVal;
            m_dUnitVal = toCopy.m_dUnitVal;
            m_iTokenRole = toCopy.m_iTokenRole;
            m_sDispDocAngExtn = toCopy.m_sDispDocAngExtn;
            m_sDispDocLenExtn = toCopy.m_sDispDocLenExtn;
            m_sExprNumber = toCopy.m_sExprNumber;
            m_sExprUnit = toCopy.m_sExprUnit;
            m_sIntrDocAngExtn = toCopy.m_sIntrDocAngExtn;
            m_sIntrDocLenExtn = toCopy.m_sIntrDocLenExtn;
            m_sTokenString = toCopy.m_sTokenString;
            m_unitsDictionary = toCopy.m_unitsDictionary;
            m_nIsScalar = toCopy.m_nIsScalar;
        }

        /// <summary>
        /// When set, GetValue(bool) skips all unit conversion; the parser sets it when scalar
        /// output is requested.
        /// </summary>
        public void Scalar(bool bIsScalar)
        {
            m_nIsScalar = bIsScalar;
        }

        /// <summary>
        /// Stores the number and unit text, then parses the number with the invariant culture after
        /// turning commas into dots. If the number is null or fails to parse, the previous
        /// m_dUnitVal is kept and returned, which is 0 for a new operand.
        /// </summary>
        public override double Evaluate(bool bIsTrignometric, string val1, string val2)
        {                    
            
            // This flag also picks angle or length conversion in the non-trigonometric branch of
            // GetValue.
            m_bAngular = bIsTrignometric;
            m_sExprNumber = val1;
            m_sExprUnit = val2;
            if (m_sExprNumber != null)
            {
                try
                {
                    InterpretCommaSeparator(ref m_sExprNumber);
                    double tval = double.Parse(m_sExprNumber, System.Globalization.CultureInfo.InvariantCulture);
                    m_dUnitVal = tval;
                }
                catch
                { }

            }

            return m_dUnitVal;
        
        }

        /// <summary>
        /// Builds a zero-valued copy with the same unit so that a lone operand can be evaluated as
        /// "x + 0"; for unit "cm" the text becomes "0.00 cm".
        /// </summary>
        public EquationString CreateZeroValueDummy()
        {
            string newExpr = "0.00 "+ m_sExprUnit;
            EquationString newString = new EquationString(this);
            newString.m_sExprNumber = "0.00";
            newString.m_sTokenString = newExpr;
            newString.m_dUnitVal = 0;

            return newString;
        }

        /// <summary>
        /// Replaces every comma with a dot in place, so "2,5" becomes "2.5" and parses as 2.5 under
        /// the invariant culture; returns whether any comma was found.
        /// </summary>
        private bool InterpretCommaSeparator(ref string input)
        {
            bool bChanged = false;
            if (input.Contains(','))
            {
                char[] arrTemp = input.ToCharArray();
                int charCount = 0;
                foreach (char ch in arrTemp)
                {
                    if (ch.CompareTo(',') == 0 )
                    {
                        arrTemp[charCount] = '.';
                    }
                    charCount++;
                }
                string newStr = new string(arrTemp);
                input = newStr;
                bChanged = true;

            }
            return bChanged;
        }

        /// <summary>
        /// True only for the two degree and two radian unit strings, compared exactly; m_sExprUnit
        /// must be non-null, or calling CompareTo on it throws.
        /// </summary>
        public bool IsExprUnitAngular()
        {
            bool bAngular = false;
            if ((m_sExprUnit.CompareTo(AutodeskResources.IDS_COMMON_DEG) == 0) ||
                    (m_sExprUnit.CompareTo(ExpressionParserResources.IDS_PARSER_DEGREE) == 0) ||
                    (m_sExprUnit.CompareTo(AutodeskResources.IDS_COMMON_RAD) == 0) ||
                    (m_sExprUnit.CompareTo(ExpressionParserResources.IDS_PARSER_RADIANS) == 0))
            {
                bAngular = true;
            }


            return bAngular;
        }

        /// <summary>
        /// Resolves the unit to its canonical extension through a new units dictionary, then
        /// accepts only mm, cm, m, ft and inch; an unrecognised unit gives false.
        /// </summary>
        public bool IsExprUnitLinear()
        {
            bool bLinear = false;
            string actualExtn=null;
            TokenUnitsDictionary unitsDict = new TokenUnitsDictionary();
            bool isCorrect = unitsDict.IsTokenUnitString(m_sExprUnit, ref actualExtn);

            if (isCorrect)
            {
                if ((actualExtn.CompareTo(AutodeskResources.IDS_COMMON_MM) == 0) ||
                    (actualExtn.CompareTo(AutodeskResources.IDS_COMMON_CM) == 0) ||
                    (actualExtn.CompareTo(AutodeskResources.IDS_COMMON_M) == 0) ||
                    (actualExtn.CompareTo(AutodeskResources.IDS_COMMON_FT) == 0) ||
                
                (actualExtn.CompareTo(AutodeskResources.IDS_COMMON_INCH) == 0))
                {
                    bLinear = true;
                }
            }

           return bLinear;
        }
    }
}
