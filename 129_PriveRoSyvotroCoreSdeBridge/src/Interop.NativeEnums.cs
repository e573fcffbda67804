// Enumerations and statics of the lost native half that the bridge names and no file declares.
using System.Runtime.InteropServices;

namespace PriveRo.Syvotro.Core.GISCore
{
    /// <summary>
    /// Field types of a native table. getSystemType lists them in the order of
    /// SystemNet.TypesEnum (TByte 1 to TDateTime 9), with the same C type per code, so they take those codes.
    /// </summary>
    internal enum UType
    {
        tChar = 1,
        tInt = 2,
        tShort = 3,
        tDouble = 4,
        tString = 5,
        tFloat = 6,
        tInt64 = 7,
        tBool = 8,
        tDate = 9
    }

    /// <summary>
    /// Table types of a native table structure. ACBrowseNet casts the same native value to
    /// SystemNet.ObjectsNetEnum, so a table type is the code of its objects: a point table has the
    /// Point code.
    /// </summary>
    internal enum UACTableStructureType
    {
        aptObjPoint = 65538
    }

    /// <summary>
    /// Symbol kinds of the native expression parser. Their native codes are not known; the
    /// members take the order of ParserNet's token kinds, each native kind next to its token.
    /// </summary>
    internal enum UParserSymbolType
    {
        usEOE,
        usNUMERIC,
        usINTEGER,
        usSTRING,
        usBOOLEAN,
        usNODATA,
        usFIELD,
        usBRA,
        usKET,
        usPLUS,
        usMINUS,
        usADD,
        usSUB,
        usMUL,
        usDIV,
        usLT,
        usLEQ,
        usGT,
        usGEQ,
        usEQ,
        usNEQ,
        usOR,
        usAND,
        usNOT,
        usDOT
    }

    /// <summary>
    /// Result of parsing an expression; ParserNet starts from success.
    /// </summary>
    internal enum ParseExpressionResult
    {
        PER_OK = 0
    }
}

/// <summary>
/// How a native layer stores its objects. Their native codes are not known; the members take the
/// order in which LayerNet tests them.
/// </summary>
public enum ObjectsTypeEnum
{
    OT_Feature,
    OT_Combination,
    OT_Table
}

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Static settings of the native generalization code.
    /// </summary>
    internal static unsafe class SdeGeneralization
    {
        /// <summary>
        /// A static variable of the bridge's native image, which C++ starts at zero; here it gets its
        /// own native storage, since that image is lost.
        /// </summary>
        internal static readonly ulong* minCountVerticesForPointGeneralization = NewZeroedULong();

        private static ulong* NewZeroedULong()
        {
            ulong* value = (ulong*)Marshal.AllocHGlobal(sizeof(ulong)).ToPointer();
            *value = 0;
            return value;
        }
    }
}
