/*
 * Exposes static accessors that read and write the properties of native GIS style objects, which
 * callers pass around as raw IntPtr handles. Each accessor first handles a zero handle by
 * returning a neutral result: zero, zeroed out-parameters, or no write at all. It then asks
 * GisCoreNative.StyleGetType for the type code and reinterprets the pointer as the native struct
 * for that code (brush, pen, symbol, trench or tunnel profile, gradient, classifier). Colours
 * cross the boundary packed in one integer, with red in the low byte, green in the next byte and
 * blue in the third. NewStylePtr wraps a pointer from NewStyle, and FreePointer hands a pointer to
 * the native FreeMemory.
 */
using System;
using System.Data.SqlTypes;
using PriveRo.Syvotro.Core.GISCore;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [Serializable]
    public partial class StyleNet
    {
        #region Public stuff

        /// <summary>
        /// Caller-side values for the background mode. GetBKMode and SetBKMode use 0 and 1 on this
        /// side, while the native brush stores its own codes; those two methods do the translation.
        /// </summary>
        public enum BackMode
        {
            Transparent = 0,

            Opaque = 1
        }

        /// <summary>
        /// Hatch pattern numbers 0 to 5. GetHatch and SetHatch pass the integer to and from the
        /// native brush unchanged and do not check that it lies in this range.
        /// </summary>
        public enum BrushHatches
        {
            BDiagonal = 0,

            Cross = 1,

            DiagCross = 2,

            FDiagonal = 3,

            Horizontal = 4,

            Vertical = 5
        }

        /// <summary>
        /// Native brush style codes. SetStyle writes Hollow and Hatched when it translates the
        /// caller's value, and GetStyle maps these codes back into the caller's three-value scheme.
        /// </summary>
        public enum BrushStyles
        {
            Solid = 0,

            Hollow = 1,

            Hatched = 2,

            Null = 3
        }

        /// <summary>
        /// Byte-backed, so a value of this type occupies a single byte.
        /// </summary>
        public enum InterpolationEnum : byte
        {
            NearestNeiboughr = 0,

            Bilinear = 1
        }

        /// <summary>
        /// Byte-backed like InterpolationEnum.
        /// </summary>
        public enum InterpretationEnum : byte
        {
            Attributive = 0,

            Classifier = 1
        }

        /// <summary>
        /// Pen style numbers. SetStyle and GetStyle pass pen style integers straight to and from
        /// the native pen, so pen styles keep these numbers on both sides.
        /// </summary>
        public enum PenStyles
        {
            Solid = 0,

            Dash = 1,

            Dot = 2,

            DashDot = 3,

            DashDotDot = 4,

            Null = 5,

            InsideFrame = 6
        }

        /// <summary>
        /// Type codes reported by the native StyleGetType. The integer literals compared in the
        /// accessors below are these codes: 1 Pen, 2 Brush, 4 Symbol, 5 SymbolB, 8 Classifier, 9
        /// Gradient, 11 Trench, 12 Tunnel, 14 CutoffGradient. No member has the value 6 or 7, so
        /// such a code would cast to an unnamed enum value.
        /// </summary>
        public enum StylesEnum
        {
            NullStyle = 0,

            Pen = 1,

            Brush = 2,

            Font = 3,

            Symbol = 4,

            SymbolB = 5,

            Classifier = 8,

            Gradient = 9,

            Incremental = 10,

            Trench = 11,

            Tunnel = 12,

            ClassifierStratum = 13,

            CutoffGradient = 14,

            TransparentGradient = 15,

            TransparentClassifier = 16,

            TransparentIncremental = 17
        }

        /// <summary>
        /// Returns NullStyle for a zero handle without calling native code. Otherwise the native
        /// code is cast unchecked, so a code with no named member still comes back as a numeric
        /// StylesEnum value and no exception is raised.
        /// </summary>
        public static unsafe StylesEnum GetStyleType(IntPtr style)
        {
            StylesEnum ret;
            if (style != IntPtr.Zero)
            {
                ret = unchecked((StylesEnum) GisCoreNative.StyleGetType((ACStyle*) style.ToPointer()));
            }
            else
            {
                ret = StylesEnum.NullStyle;
            }
            return ret;
        }

        /// <summary>
        /// The three outputs are zeroed first, so every early return leaves black. The native
        /// colour is queried once per channel. Red is the low byte. Green is bits 8 to 15: the
        /// ushort cast keeps the low 16 bits before the shift. Blue is bits 16 to 23. For a packed
        /// value of 0x00FF8040 this gives r=64, g=128 and b=255.
        /// </summary>
        public static unsafe void GetFontColor(IntPtr style, int* r, int* g, int* b)
        {
            *r = 0;
            *g = 0;
            *b = 0;
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            // Only type code 4 (Symbol) is read. Any other type leaves the zeroed outputs in
            // place.
            if ((int) GisCoreNative.StyleGetType(pStyle) != 4)
            {
                return;
            }
            // Only the pointer type changes here. The same address is handed to the native font
            // calls as ACFont, and no data is converted.
            ACSymbol* pFont = (ACSymbol*) pStyle;
            *(int*) r = (byte) (GisCoreNative.FontGetColor((ACFont*) pFont) & 255ul);
            *(int*) g = (byte) (((ushort) GisCoreNative.FontGetColor((ACFont*) pFont) >> 8) & unchecked((long) 255u));
            *(int*) b = (byte) (((GisCoreNative.FontGetColor((ACFont*) pFont) >> 16) & 255ul));
        }

        /// <summary>
        /// Uses the same guards and the same byte layout as GetFontColor, but reads the colour
        /// through FontGetBGColor.
        /// </summary>
        public static unsafe void GetFontBGColor(IntPtr style, int* r, int* g, int* b)
        {
            *r = 0;
            *g = 0;
            *b = 0;
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 4)
            {
                return;
            }
            ACSymbol* pFont = (ACSymbol*) pStyle;
            *(int*) r = (byte) (GisCoreNative.FontGetBGColor((ACFont*) pFont) & 255ul);
            *(int*) g = (byte) (((ushort) GisCoreNative.FontGetBGColor((ACFont*) pFont) >> 8) & unchecked((long) 255u));
            *(int*) b = (byte) (((GisCoreNative.FontGetBGColor((ACFont*) pFont) >> 16) & 255ul));
        }

        /// <summary>
        /// Each channel is cut to a byte and packed as r | g&lt;&lt;8 | b&lt;&lt;16. For example,
        /// r=255, g=128, b=0 gives 0x0080FF (33023), and an input of 300 becomes 44. Nothing is
        /// written for a zero handle or for a style whose type is not 4.
        /// </summary>
        public static unsafe void SetFontColor(IntPtr style, int r, int g, int b)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 4)
            {
                return;
            }
            ACSymbol* pFont = (ACSymbol*) pStyle;
            GisCoreNative.FontSetColor((ACFont*) pFont, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
        }

        /// <summary>
        /// Uses the same packing and the same type-4 guard as SetFontColor, but writes the font
        /// background colour.
        /// </summary>
        public static unsafe void SetFontBGColor(IntPtr style, int r, int g, int b)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 4)
            {
                return;
            }
            ACSymbol* pFont = (ACSymbol*) pStyle;
            GisCoreNative.FontSetBGColor((ACFont*) pFont, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
        }

        /// <summary>
        /// The outputs start at zero. Brush (2), SymbolB (5), Trench (11) and Tunnel (12) styles
        /// are read through the brush pen colour, and Pen (1) through the pen colour. Any other
        /// type leaves zeros. The two checks are separate ifs, but their codes do not overlap, so
        /// at most one branch writes.
        /// </summary>
        public static unsafe void GetPenColor(IntPtr style, int* r, int* g, int* b)
        {
            *r = 0;
            *g = 0;
            *b = 0;
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            // StyleGetType is called again for each comparison, so up to four native calls are
            // made before the branch is chosen.
            if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5 || (int) GisCoreNative.StyleGetType(pStyle) == 11 || (int) GisCoreNative.StyleGetType(pStyle) == 12)
            {
                // All four of these type codes are read with the brush accessor, so the same
                // address is treated as an ACBrush.
                ACBrush* pBrush = (ACBrush*) pStyle;
                *(int*) r = (byte) (GisCoreNative.BrushGetPenColor(pBrush) & 255ul);
                *(int*) g = (byte) (((ushort) GisCoreNative.BrushGetPenColor(pBrush) >> 8) & unchecked((long) 255u));
                *(int*) b = (byte) (((GisCoreNative.BrushGetPenColor(pBrush) >> 16) & 255ul));
            }
            if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
            {
                ACPen* pPen = (ACPen*) pStyle;
                *(int*) r = (byte) (GisCoreNative.PenGetColor(pPen) & 255ul);
                *(int*) g = (byte) (((ushort) GisCoreNative.PenGetColor(pPen) >> 8) & unchecked((long) 255u));
                *(int*) b = (byte) (((GisCoreNative.PenGetColor(pPen) >> 16) & 255ul));
            }
        }

        /// <summary>
        /// Brush (2) and SymbolB (5) return the brush pen width, and Pen (1) returns the pen width.
        /// A zero handle or any other type, including Trench and Tunnel, returns 0.
        /// </summary>
        public static unsafe int GetPenWidth(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
                {
                    ACBrush* b = (ACBrush*) pStyle;
                    ret = GisCoreNative.BrushGetPenWidth(b);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
                {
                    ACPen* pen = (ACPen*) pStyle;
                    ret = GisCoreNative.PenGetWidth(pen);
                }
                else
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// For brushes, converts the native style into the caller code that SetStyle accepts. Pen
        /// styles are returned as stored. A zero handle or any other type returns 0.
        /// </summary>
        public static unsafe int GetStyle(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
                {
                    ACBrush* b = (ACBrush*) pStyle;
                    int tmp = GisCoreNative.BrushGetStyle(b);
                    // Native 0 (Solid) gives 0, native 2 (Hatched) gives 1, and anything else
                    // (Hollow, Null or unknown) gives 2. This reverses SetStyle: SetStyle(h, 1)
                    // stores Hatched, which reads back as 1, and SetStyle(h, 5) stores Hollow,
                    // which reads back as 2.
                    switch (tmp)
                    {
                        case 0:
                            ret = 0;
                            break;

                        case 2:
                            ret = 1;
                            break;

                        default:
                            ret = 2;
                            break;
                    }
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
                {
                    ACPen* pen = (ACPen*) pStyle;
                    ret = GisCoreNative.PenGetStyle(pen);
                }
                else
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only Brush (2) and SymbolB (5) carry a background mode here. A native value of exactly 1
        /// returns 1, and every other native value returns 0. A zero handle or any other type also
        /// returns 0.
        /// </summary>
        public static unsafe int GetBKMode(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
                {
                    ACBrush* b = (ACBrush*) pStyle;
                    if (GisCoreNative.BrushGetBkMode(b) != 1)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = 1;
                    }
                }
                else
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Zeroes the outputs. For Brush or SymbolB styles it then unpacks the brush background
        /// colour with the red-low, green-middle, blue-high layout. Other types keep zeros.
        /// </summary>
        public static unsafe void GetBGColor(IntPtr style, int* r, int* g, int* b)
        {
            *r = 0;
            *g = 0;
            *b = 0;
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5)
            {
                return;
            }
            ACBrush* pBrush = (ACBrush*) pStyle;
            *(int*) r = (byte) (GisCoreNative.BrushGetBGColor(pBrush) & 255ul);
            *(int*) g = (byte) (((ushort) GisCoreNative.BrushGetBGColor(pBrush) >> 8) & unchecked((long) 255u));
            *(int*) b = (byte) (((GisCoreNative.BrushGetBGColor(pBrush) >> 16) & 255ul));
        }

        /// <summary>
        /// Reads the brush foreground colour for codes 2, 5, 11 and 12 and unpacks it byte by byte.
        /// Other types keep the zeroed outputs. SetForeColor writes only codes 2 and 5.
        /// </summary>
        public static unsafe void GetForeColor(IntPtr style, int* r, int* g, int* b)
        {
            *r = 0;
            *g = 0;
            *b = 0;
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5 && (int) GisCoreNative.StyleGetType(pStyle) != 12 && (int) GisCoreNative.StyleGetType(pStyle) != 11)
            {
                return;
            }
            ACBrush* pBrush = (ACBrush*) pStyle;
            *(int*) r = (byte) (GisCoreNative.BrushGetForeColor(pBrush) & 255ul);
            *(int*) g = (byte) (((ushort) GisCoreNative.BrushGetForeColor(pBrush) >> 8) & unchecked((long) 255u));
            *(int*) b = (byte) (((GisCoreNative.BrushGetForeColor(pBrush) >> 16) & 255ul));
        }

        /// <summary>
        /// Returns the native hatch integer for Brush or SymbolB styles and 0 otherwise. Because 0
        /// is also BDiagonal in BrushHatches, a result of 0 alone does not show whether a hatch was
        /// read.
        /// </summary>
        public static unsafe int GetHatch(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5)
                {
                    ret = 0;
                }
                else
                {
                    ACBrush* b = (ACBrush*) pStyle;
                    ret = GisCoreNative.BrushGetHatch(b);
                }
            }
            return ret;
        }

        /// <summary>
        /// Dispatches on the type to the matching native letter getter. A SymbolB result is
        /// returned as is. Symbol, Trench and Tunnel results are narrowed to a byte, so only their
        /// low 8 bits reach the caller. A zero handle or unknown type gives 0.
        /// </summary>
        public static unsafe int GetLetter(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 5)
                {
                    ACSymbolB* s = (ACSymbolB*) pStyle;
                    ret = GisCoreNative.SymbolBGetLetter(s);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 4)
                {
                    ACSymbol* s = (ACSymbol*) pStyle;
                    ret = (byte) GisCoreNative.SymbolGetLetter(s);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
                {
                    ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                    ret = (byte) GisCoreNative.TrenchGetLetter(t);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
                {
                    ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                    ret = (byte) GisCoreNative.TunnelGetLetter(t);
                }
                else
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only SymbolB (5) has a letter width. Every other case, including a zero handle, returns
        /// 0.
        /// </summary>
        public static unsafe int GetLetterWidth(IntPtr style)
        {
            int ret;
            if (style == IntPtr.Zero)
            {
                ret = 0;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 5)
                {
                    ACSymbolB* s = (ACSymbolB*) pStyle;
                    ret = GisCoreNative.SymbolBGetLetterWidth(s);
                }
                else
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Packs the colour as r | g&lt;&lt;8 | b&lt;&lt;16, with each channel cut to a byte. It is
        /// written through the brush pen colour for codes 2, 5, 11 and 12, or through the pen
        /// colour for code 1. Other types are left untouched.
        /// </summary>
        public static unsafe void SetPenColor(IntPtr style, int r, int g, int b)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5 || (int) GisCoreNative.StyleGetType(pStyle) == 11 || (int) GisCoreNative.StyleGetType(pStyle) == 12)
            {
                ACBrush* pBrush = (ACBrush*) pStyle;
                GisCoreNative.BrushSetPenColor(pBrush, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
            }
            if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
            {
                ACPen* pPen = (ACPen*) pStyle;
                GisCoreNative.PenSetColor(pPen, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
            }
        }

        /// <summary>
        /// The width is written unvalidated: through the brush setter for Brush and SymbolB, and
        /// through the pen setter for Pen. Trench and Tunnel styles are not written, unlike in
        /// SetPenColor.
        /// </summary>
        public static unsafe void SetPenWidth(IntPtr style, int width)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
            {
                ACBrush* b = (ACBrush*) pStyle;
                GisCoreNative.BrushSetPenWidth(b, width);
            }
            if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
            {
                ACPen* pen = (ACPen*) pStyle;
                GisCoreNative.PenSetWidth(pen, width);
            }
        }

        /// <summary>
        /// For Brush and SymbolB styles the caller code is translated before it is stored. For Pen
        /// styles, stl is stored exactly as given and GetStyle returns it unchanged.
        /// </summary>
        public static unsafe void SetStyle(IntPtr style, int stl)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
            {
                ACBrush* b = (ACBrush*) pStyle;
                int tmp = stl;
                // Caller 0 becomes native 0, caller 1 becomes Hatched (2), and any other value,
                // including negatives, becomes Hollow (1). These are the three values that
                // GetStyle maps back to 0, 1 and 2.
                switch (tmp)
                {
                    case 0:
                        GisCoreNative.BrushSetStyle(b, 0);
                        break;

                    case 1:
                        GisCoreNative.BrushSetStyle(b, unchecked((int) BrushStyles.Hatched));
                        break;

                    default:
                        GisCoreNative.BrushSetStyle(b, unchecked((int) BrushStyles.Hollow));
                        break;
                }
            }
            if ((int) GisCoreNative.StyleGetType(pStyle) == 1)
            {
                ACPen* pen = (ACPen*) pStyle;
                GisCoreNative.PenSetStyle(pen, stl);
            }
        }

        /// <summary>
        /// Only Brush and SymbolB styles are changed. A caller value of 1 is stored as native 1,
        /// and every other value, including 0, is stored as native 2. GetBKMode maps native 1 to 1
        /// and native 2 to 0, so caller values 0 and 1 both read back unchanged.
        /// </summary>
        public static unsafe void SetBKMode(IntPtr style, int bkMode)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 2 || (int) GisCoreNative.StyleGetType(pStyle) == 5)
            {
                ACBrush* b = (ACBrush*) pStyle;
                if (bkMode != 1)
                {
                    GisCoreNative.BrushSetBkMode(b, 2);
                }
                else
                {
                    GisCoreNative.BrushSetBkMode(b, 1);
                }
            }
        }

        /// <summary>
        /// Packs the channels as bytes and writes the brush background colour, for codes 2 and 5
        /// only. A zero handle or any other type returns without writing.
        /// </summary>
        public static unsafe void SetBGColor(IntPtr style, int r, int g, int b)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5)
            {
                return;
            }
            ACBrush* pBrush = (ACBrush*) pStyle;
            GisCoreNative.BrushSetBGColor(pBrush, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
        }

        /// <summary>
        /// Packs the channels as bytes and writes the brush foreground colour for codes 2 and 5.
        /// Trench and Tunnel styles are not written here, although GetForeColor reads them.
        /// </summary>
        public static unsafe void SetForeColor(IntPtr style, int r, int g, int b)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5)
            {
                return;
            }
            ACBrush* pBrush = (ACBrush*) pStyle;
            GisCoreNative.BrushSetForeColor(pBrush, (byte) r | (uint) (byte) g << 8 | (uint) (byte) b << 16);
        }

        /// <summary>
        /// The hatch integer is stored unchecked, for Brush and SymbolB styles only.
        /// </summary>
        public static unsafe void SetHatch(IntPtr style, int hatch)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 2 && (int) GisCoreNative.StyleGetType(pStyle) != 5)
            {
                return;
            }
            ACBrush* b = (ACBrush*) pStyle;
            GisCoreNative.BrushSetHatch(b, hatch);
        }

        /// <summary>
        /// The letter is narrowed differently by type. SymbolB, Trench and Tunnel store it as a
        /// ushort, so 70000 becomes 4464. Symbol stores it as a byte, so 300 becomes 44. Any other
        /// type is left unchanged.
        /// </summary>
        public static unsafe void SetLetter(IntPtr style, int letter)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 5)
            {
                ACSymbolB* s = (ACSymbolB*) pStyle;
                GisCoreNative.SymbolBSetLetter(s, (ushort) letter);
            }
            else if ((int) GisCoreNative.StyleGetType(pStyle) == 4)
            {
                ACSymbol* s = (ACSymbol*) pStyle;
                GisCoreNative.SymbolSetLetter(s, (byte) letter);
            }
            else if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
            {
                ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                GisCoreNative.TrenchSetLetter(t, (ushort) letter);
            }
            else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
            {
                ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                GisCoreNative.TunnelSetLetter(t, (ushort) letter);
            }
        }

        /// <summary>
        /// Only SymbolB letter widths are written, and the value is narrowed to a ushort.
        /// </summary>
        public static unsafe void SetLetterWidth(IntPtr style, int letterWidth)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 5)
            {
                ACSymbolB* s = (ACSymbolB*) pStyle;
                GisCoreNative.SymbolBSetLetterWidth(s, (ushort) letterWidth);
            }
        }

        /// <summary>
        /// Returns a fixed count without calling native code.
        /// </summary>
        public static int GetSybmolsQuantity()
        {
            int ret = 31;
            return ret;
        }

        /// <summary>
        /// Returns a fixed count without calling native code.
        /// </summary>
        public static int GetTrenchSybmolsQuantity()
        {
            int ret = 6;
            return ret;
        }

        /// <summary>
        /// Returns a fixed count without calling native code.
        /// </summary>
        public static int GetTunnelSybmolsQuantity()
        {
            int ret = 3;
            return ret;
        }

        /// <summary>
        /// Calls NewStyle from the statically imported Module1 and wraps the returned pointer in an
        /// IntPtr. A null pointer becomes IntPtr.Zero, which every accessor here treats as no
        /// style.
        /// </summary>
        public static unsafe IntPtr NewStylePtr(int objectType)
        {
            IntPtr ret = new IntPtr((void*) NewStyle(objectType));
            return ret;
        }

        /// <summary>
        /// Returns the net width from Trench (11) or Tunnel (12) profiles and 0.0 for a zero handle
        /// or any other type.
        /// </summary>
        public static unsafe float GetNetWidth(IntPtr style)
        {
            float ret;
            if (style == IntPtr.Zero)
            {
                ret = 0.0F;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
                {
                    ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                    ret = GisCoreNative.TrenchGetNetWidth(t);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
                {
                    ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                    ret = GisCoreNative.TunnelGetNetWidth(t);
                }
                else
                {
                    ret = 0.0F;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the net height from Trench or Tunnel profiles and 0.0 for a zero handle or any
        /// other type.
        /// </summary>
        public static unsafe float GetNetHeight(IntPtr style)
        {
            float ret;
            if (style == IntPtr.Zero)
            {
                ret = 0.0F;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
                {
                    ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                    ret = GisCoreNative.TrenchGetNetHeight(t);
                }
                else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
                {
                    ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                    ret = GisCoreNative.TunnelGetNetHeight(t);
                }
                else
                {
                    ret = 0.0F;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only Trench profiles have a net shift. Tunnel and every other type return 0.0.
        /// </summary>
        public static unsafe float GetNetShift(IntPtr style)
        {
            float ret;
            if (style == IntPtr.Zero)
            {
                ret = 0.0F;
            }
            else
            {
                ACStyle* pStyle = (ACStyle*) style.ToPointer();
                if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
                {
                    ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                    ret = GisCoreNative.TrenchGetNetShift(t);
                }
                else
                {
                    ret = 0.0F;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the width to Trench or Tunnel profiles through their own setters. Other types are
        /// ignored.
        /// </summary>
        public static unsafe void SetNetWidth(IntPtr style, float width)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
            {
                ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                GisCoreNative.TrenchSetNetWidth(t, width);
            }
            else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
            {
                ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                GisCoreNative.TunnelSetNetWidth(t, width);
            }
        }

        /// <summary>
        /// Writes the height to Trench or Tunnel profiles. Other types are ignored.
        /// </summary>
        public static unsafe void SetNetHeight(IntPtr style, float height)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
            {
                ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                GisCoreNative.TrenchSetNetHeight(t, height);
            }
            else if ((int) GisCoreNative.StyleGetType(pStyle) == 12)
            {
                ACTunnelProfile* t = (ACTunnelProfile*) pStyle;
                GisCoreNative.TunnelSetNetHeight(t, height);
            }
        }

        /// <summary>
        /// Writes the shift to Trench profiles only. Tunnel profiles have no shift setter here.
        /// </summary>
        public static unsafe void SetNetShift(IntPtr style, float shift)
        {
            if (style == IntPtr.Zero)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) == 11)
            {
                ACTrenchProfile* t = (ACTrenchProfile*) pStyle;
                GisCoreNative.TrenchSetNetShift(t, shift);
            }
        }

        /// <summary>
        /// A zero pointer is ignored, so calling this with IntPtr.Zero does nothing. Any other
        /// pointer goes to the native FreeMemory. The caller's IntPtr still holds the old address
        /// afterwards, so it must not be passed to the accessors again.
        /// </summary>
        public static unsafe void FreePointer(IntPtr pointer)
        {
            if (pointer == IntPtr.Zero)
            {
                return;
            }
            void* memory = pointer.ToPointer();
            GisCoreNative.FreeMemory(memory);
        }

        /// <summary>
        /// Reads azimuth and inclination only for Gradient (9) and CutoffGradient (14) styles. On a
        /// zero handle or any other type, both ref arguments keep whatever the caller passed in, so
        /// the caller's initial values act as the defaults.
        /// </summary>
        public static unsafe void GetShadingParams(IntPtr style, ref float azimuth, ref float inclination)
        {
            if (IntPtr.Zero == style)
            {
                return;
            }
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            if ((int) GisCoreNative.StyleGetType(pStyle) != 9 && (int) GisCoreNative.StyleGetType(pStyle) != 14)
            {
                return;
            }
            ACGradient* g = (ACGradient*) pStyle;
            azimuth = GisCoreNative.GradientGetAzimuth(g);
            inclination = GisCoreNative.GradientGetInclination(g);
        }

        /// <summary>
        /// The handle is converted before it is tested, which works because a zero IntPtr becomes a
        /// null pointer. The count is read only for type 8 (Classifier). TransparentClassifier,
        /// ClassifierStratum and every other type return 0.
        /// </summary>
        public static unsafe int GetClassCount(IntPtr style)
        {
            ACStyle* pStyle = (ACStyle*) style.ToPointer();
            int ret;
            if (pStyle != null && (int) GisCoreNative.StyleGetType(pStyle) == 8)
            {
                ret = GisCoreNative.ClassifierGetClassCount((ACClassifier*) pStyle);
            }
            else
            {
                ret = 0;
            }
            return ret;
        }

        #endregion Public stuff
    }
}
