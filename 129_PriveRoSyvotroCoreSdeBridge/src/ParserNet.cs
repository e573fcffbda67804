/*
 * Converts parser tokens between the managed TokenType values and the native parser symbol codes,
 * and asks the native parser whether one token may follow another. Conversion in both directions
 * is a plain switch, so the numeric values of TokenType do not matter to it. Plus and Minus each
 * map to two native codes chosen by secondPath, and the reverse mapping folds both codes back into
 * one token. The class also holds the native ParserExpression pointer and the text pieces for
 * parse result messages.
 */
using System;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.GISCore;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс для типобезопасного получения SymbolType.
    /// </summary>
    public partial class ParserNet
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, but the shown conversions go
        /// only through named cases, so reordering them does not change those mappings.
        /// </summary>
        public enum TokenType
        {
            EOL,
            Digit,
            String,
            Boolean,
            NoData,
            Attribute,
            BracketL,
            BracketR,
            Plus,
            Minus,
            Multiply,
            Divide,
            RelLess,
            RelLessEq,
            RelMore,
            RelMoreEq,
            RelEq,
            RelNotEq,
            Or,
            And,
            Not,
            Dot
        }
        /// <summary>
        /// Public, so any caller can replace the pointer; GetParserUnmanaged returns this same
        /// pointer, not a copy.
        /// </summary>
        public unsafe ParserExpression* parserExpression;

        bool parsingIsPassed = false;
        /// <summary>
        /// Starts at PER_OK until a parse result is stored.
        /// </summary>
        private int parseResult = (int)ParseExpressionResult.PER_OK;
        static string csParseResultIncompatibleReturnValueType = "ReturnValue type is not incompatible with expression.";
        static string csParseResultLexicalError = "Lexical error";
        static string csParseResultNotAllAttributes = "Some of the table's attributes autonomously mentioned within expression are missed";
        static string csParseResultSyntaxError1 = "Syntax error";
        /// <summary>
        /// The syntax and semantic messages are each split into two pieces to be joined with other
        /// text.
        /// </summary>
        static string csParseResultSyntaxError2 = " at the position ";
        static string csParseResultSemanticError1 = "Semantic error, argument number ";
        static string csParseResultSemanticError2 = " at the position ";
        static string csParseResultInternalError = "Internal Error";

        /// <summary>
        /// Both tokens are converted with secondPath false, so Plus and Minus are checked as usADD
        /// and usSUB, never as usPLUS or usMINUS.
        /// </summary>
        public bool GetTokensCompatibility(TokenType lastToken, TokenType newToken)
        {
            int lastTokenConvertedType = getSymbolTypeFromTokenType(lastToken, false);
            int newTokenConvertedType = getSymbolTypeFromTokenType(newToken, false);
            return ParserExpression_CheckCompatibility(lastTokenConvertedType, newTokenConvertedType);
        }

        public unsafe ParserExpression* GetParserUnmanaged()
        {
            return parserExpression;
        }

        /// <summary>
        /// Returns the native symbol code for a token. retVal starts as usEOE, so an undefined
        /// TokenType value, for example (TokenType)99, reaches the default case and returns usEOE.
        /// </summary>
        public static int getSymbolTypeFromTokenType(TokenType type, bool secondPath)
        {
            int retVal = (int)UParserSymbolType.usEOE;
            switch (type)
            {
                default:
                    break;
                case TokenType.EOL:
                    retVal = (int)UParserSymbolType.usEOE;
                    break;
                case TokenType.Digit:
                    retVal = (int)UParserSymbolType.usNUMERIC;
                    break;
                case TokenType.String:
                    retVal = (int)UParserSymbolType.usSTRING;
                    break;
                case TokenType.Boolean:
                    retVal = (int)UParserSymbolType.usBOOLEAN;
                    break;
                case TokenType.NoData:
                    retVal = (int)UParserSymbolType.usNODATA;
                    break;
                case TokenType.Attribute:
                    retVal = (int)UParserSymbolType.usFIELD;
                    break;
                case TokenType.BracketL:
                    retVal = (int)UParserSymbolType.usBRA;
                    break;
                case TokenType.BracketR:
                    retVal = (int)UParserSymbolType.usKET;
                    break;
                case TokenType.Plus:
                    // secondPath picks the native code: Plus gives usPLUS when true and usADD when
                    // false; Minus in the same way gives usMINUS or usSUB.
                    if (secondPath)
                        retVal = (int)UParserSymbolType.usPLUS;
                    else
                        retVal = (int)UParserSymbolType.usADD;
                    break;
                case TokenType.Minus:
                    if (secondPath)
                        retVal = (int)UParserSymbolType.usMINUS;
                    else
                        retVal = (int)UParserSymbolType.usSUB;
                    break;
                case TokenType.Multiply:
                    retVal = (int)UParserSymbolType.usMUL;
                    break;
                case TokenType.Divide:
                    retVal = (int)UParserSymbolType.usDIV;
                    break;
                case TokenType.RelLess:
                    retVal = (int)UParserSymbolType.usLT;
                    break;
                case TokenType.RelLessEq:
                    retVal = (int)UParserSymbolType.usLEQ;
                    break;
                case TokenType.RelMore:
                    retVal = (int)UParserSymbolType.usGT;
                    break;
                case TokenType.RelMoreEq:
                    retVal = (int)UParserSymbolType.usGEQ;
                    break;
                case TokenType.RelEq:
                    retVal = (int)UParserSymbolType.usEQ;
                    break;
                case TokenType.RelNotEq:
                    retVal = (int)UParserSymbolType.usNEQ;
                    break;
                case TokenType.Or:
                    retVal = (int)UParserSymbolType.usOR;
                    break;
                case TokenType.And:
                    retVal = (int)UParserSymbolType.usAND;
                    break;
                case TokenType.Not:
                    retVal = (int)UParserSymbolType.usNOT;
                    break;
                case TokenType.Dot:
                    retVal = (int)UParserSymbolType.usDOT;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// The reverse mapping. Any code without a case, including values outside the enum, returns
        /// EOL, the starting value.
        /// </summary>
        public static TokenType getTokenTypeFromSymbolType(int type)
        {
            TokenType retVal = TokenType.EOL;
            switch (type)
            {
                case (int)UParserSymbolType.usDOT:
                    retVal = TokenType.Dot;
                    break;
                case (int)UParserSymbolType.usEOE:
                    retVal = TokenType.EOL;
                    break;
                case (int)UParserSymbolType.usNUMERIC:
                    retVal = TokenType.Digit;
                    break;
                // Both usNUMERIC and usINTEGER become Digit, so a round trip is not exact:
                // usINTEGER becomes Digit and then usNUMERIC.
                case (int)UParserSymbolType.usINTEGER:
                    retVal = TokenType.Digit;
                    break;
                case (int)UParserSymbolType.usSTRING:
                    retVal = TokenType.String;
                    break;
                case (int)UParserSymbolType.usBOOLEAN:
                    retVal = TokenType.Boolean;
                    break;
                case (int)UParserSymbolType.usNODATA:
                    retVal = TokenType.NoData;
                    break;
                case (int)UParserSymbolType.usFIELD:
                    retVal = TokenType.Attribute;
                    break;
                case (int)UParserSymbolType.usBRA:
                    retVal = TokenType.BracketL;
                    break;
                case (int)UParserSymbolType.usKET:
                    retVal = TokenType.BracketR;
                    break;
                case (int)UParserSymbolType.usPLUS:
                    retVal = TokenType.Plus;
                    break;
                case (int)UParserSymbolType.usMINUS:
                    retVal = TokenType.Minus;
                    break;
                // usADD folds into Plus just as usPLUS does, and usSUB into Minus, so the
                // secondPath choice is lost on the way back.
                case (int)UParserSymbolType.usADD:
                    retVal = TokenType.Plus;
                    break;
                case (int)UParserSymbolType.usSUB:
                    retVal = TokenType.Minus;
                    break;
                case (int)UParserSymbolType.usMUL:
                    retVal = TokenType.Multiply;
                    break;
                case (int)UParserSymbolType.usDIV:
                    retVal = TokenType.Divide;
                    break;
                case (int)UParserSymbolType.usLT:
                    retVal = TokenType.RelLess;
                    break;
                case (int)UParserSymbolType.usLEQ:
                    retVal = TokenType.RelLessEq;
                    break;
                case (int)UParserSymbolType.usGT:
                    retVal = TokenType.RelMore;
                    break;
                case (int)UParserSymbolType.usGEQ:
                    retVal = TokenType.RelMoreEq;
                    break;
                case (int)UParserSymbolType.usEQ:
                    retVal = TokenType.RelEq;
                    break;
                case (int)UParserSymbolType.usNEQ:
                    retVal = TokenType.RelNotEq;
                    break;
                case (int)UParserSymbolType.usOR:
                    retVal = TokenType.Or;
                    break;
                case (int)UParserSymbolType.usAND:
                    retVal = TokenType.And;
                    break;
                case (int)UParserSymbolType.usNOT:
                    retVal = TokenType.Not;
                    break;
            }
            return retVal;
        }

    }
}
