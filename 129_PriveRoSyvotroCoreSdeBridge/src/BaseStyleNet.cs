/*
 * Managed copies of native drawing styles (pens, brushes, fonts, symbols, and tunnel and trench
 * profiles) are exchanged with a native GIS core through unsafe pointers. Reading goes through
 * BaseStyleNet.GetBaseStyleNet: it asks the native side for the style's type tag and passes the
 * same address, cast, to the pointer constructor of the matching subclass, which copies each field
 * out through SdeBridge getters. Writing goes the other way: GetUnmanagedStyle allocates a fresh
 * native object through GisCoreNative and fills it with SetToUnmanagedStyle. Subclasses that
 * extend another style run the base writer first and then add their own fields. Colours cross the
 * boundary packed as 0x00BBGGRR, and GetClone rebuilds each object through its value constructor.
 */
using System;
using System.Drawing;
using PriveRo.Syvotro.Core.GISCore;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Abstract root of the style hierarchy. The KnownType list lets a data contract serializer
    /// handle a member declared as BaseStyleNet that holds any of the listed subclasses. Each
    /// subclass sets styleNetType in its own constructor body. That body runs after the base
    /// constructor, so the most-derived tag is the one that remains.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(PenNet))]
    [KnownType(typeof(BrushNet))]
    [KnownType(typeof(SymbolBNet))]
    [KnownType(typeof(SymbolNet))]
    [KnownType(typeof(FontNet))]
    [KnownType(typeof(TunnelProfileNet))]
    [KnownType(typeof(TrenchProfileNet))]
    [KnownType(typeof(GradientNet))]
    [KnownType(typeof(ACClassifierNet))]
    [KnownType(typeof(CutoffGradientNet))]
    [KnownType(typeof(TransparentGradientNet))]
    [KnownType(typeof(TransparentClassifierNet))]
    [KnownType(typeof(TransparentIncrementalNet))]
    [KnownType(typeof(IncrementalDescNet))]
    [KnownType(typeof(InflectionDescNet))]
    [KnownType(typeof(ClassifierDescNet))]
    [KnownType(typeof(ACClassifierStratumNet))]
    [KnownType(typeof(ACIncrementalNet))]
    public abstract class BaseStyleNet
    {
        #region private members
        /// <summary>
        /// Type tag reported by StyleType. Every BaseStyleNet constructor sets it to NullStyle, and
        /// every shown subclass constructor then overwrites it. For example, SymbolBNet runs the
        /// BrushNet body, which writes Brush, and then its own body writes SymbolB.
        /// </summary>
        [DataMember]
        protected StyleNet.StylesEnum styleNetType;
        /// <summary>
        /// Native size of the style. Only the pointer constructor fills it, from ACStyle_GetSize.
        /// The parameterless and value constructors leave it at 0, and GetClone goes through value
        /// constructors, so a clone reports 0 here.
        /// </summary>
        [DataMember]
        protected int styleSize; 
        #endregion

        #region properties
        public StyleNet.StylesEnum StyleType
        {
            get { return this.styleNetType; }
        }

        public int StyleSize
        {
            get { return this.styleSize; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Used by every pointer constructor through base(...). It stores only the native size; the
        /// subclass body replaces the NullStyle tag afterwards.
        /// </summary>
        public unsafe BaseStyleNet(ACStyle* style)
        {
            this.styleNetType = StyleNet.StylesEnum.NullStyle;
            this.styleSize = SdeBridge.ACStyle_GetSize(style);
        }
        /// <summary>
        /// Used by the parameterless and value constructors of the subclasses, which then set their
        /// own tag and fields.
        /// </summary>
        public BaseStyleNet()
        {
            this.styleNetType = StyleNet.StylesEnum.NullStyle;
            this.styleSize = 0;
        } 
        #endregion

        #region Generation Methods
        /// <summary>
        /// IntPtr entry point for callers that hold a raw handle. A zero handle gives null. Any
        /// other handle is reinterpreted as an ACStyle pointer and sent to the pointer overload,
        /// which does the type dispatch.
        /// </summary>
        public unsafe static BaseStyleNet GetBaseStyleNet(IntPtr style)
        {
            if(style == IntPtr.Zero)
                return null;

            ACStyle* st = (ACStyle*)style.ToPointer();

            return GetBaseStyleNet(st);
        }

        /// <summary>
        /// Reads the native type tag and builds the matching managed subclass. Each case casts the
        /// same address to the concrete native struct, so this is correct only when the tag matches
        /// the object's real layout. A null pointer returns null. So does any tag not handled
        /// below, including NullStyle.
        /// </summary>
        public unsafe static BaseStyleNet GetBaseStyleNet(ACStyle* style)
        {
            if (style == null)
                return null;

            StyleNet.StylesEnum styleType;
            // The tag is read from native memory before any cast. This is the only place that
            // decides which concrete struct the pointer is treated as.
            styleType = SdeBridge.ACStyle_GetType(style);

            switch (styleType)
            {
                case StyleNet.StylesEnum.Pen:
                    return new PenNet((ACPen*)style);

                case StyleNet.StylesEnum.Brush:
                    return new BrushNet((ACBrush*)style);

                case StyleNet.StylesEnum.Font:
                    return new FontNet((ACFont*)style);

                case StyleNet.StylesEnum.Symbol:
                    return new SymbolNet((ACSymbol*)style);

                case StyleNet.StylesEnum.SymbolB:
                    return new SymbolBNet((ACSymbolB*)style);

                case StyleNet.StylesEnum.Trench:
                    return new TrenchProfileNet((ACTrenchProfile*)style);

                case StyleNet.StylesEnum.Tunnel:
                    return new TunnelProfileNet((ACTunnelProfile*)style);

                case StyleNet.StylesEnum.Classifier:
                    return new ACClassifierNet((ACClassifier*)style);

                case StyleNet.StylesEnum.Gradient:
                    return new GradientNet((ACGradient*)style);

                case StyleNet.StylesEnum.Incremental:
                    return new ACIncrementalNet((Incremental*)style);

                case StyleNet.StylesEnum.ClassifierStratum:
                    return new ACClassifierStratumNet((ClassifierStratum*)style);

                case StyleNet.StylesEnum.CutoffGradient:
                    return new CutoffGradientNet((CutoffGradient*)style);

                case StyleNet.StylesEnum.TransparentGradient:
                    return new TransparentGradientNet((TransparentGradient*)style);

                case StyleNet.StylesEnum.TransparentClassifier:
                    return new TransparentClassifierNet((TransparentClassifier*)style);

                case StyleNet.StylesEnum.TransparentIncremental:
                    return new TransparentIncrementalNet((TransparentIncremental*)style);
            }

            return null;
        }


        /// <summary>
        /// Builds a fresh default style for a kind of map object. Some cases are matched by raw
        /// integer codes and others by enum members, and any code not listed returns null. For
        /// example, ObjectsNetEnum.Net yields a PenNet of width 1, black, style 0.
        /// </summary>
        public static BaseStyleNet GetDefaultStyleNet(SystemNet.ObjectsNetEnum objectType)
        {
            // The enum is switched as an int so that raw numeric codes and enum members can share
            // one switch.
            switch ((int)objectType)
            {
                    // Symbol bridge
                case 0x10001:
                case 0x10002:
                case 0x10003:
                case 0x10004:
                case 0x10011:
                case 0x10021:
                case 0x10031:
                case 0x11000:
                case 0x11001:
                    // These codes all get the parameterless SymbolBNet: the BrushNet defaults,
                    // plus Letter 0 and Width 5.
                    return new SymbolBNet();

                    // Pens
                case 0x10012:
                case 0x10022:
                case 0x10032:
                case 0x10042:
                case 0x10052:
                case (int)SystemNet.ObjectsNetEnum.Net:
                case (int)SystemNet.ObjectsNetEnum.Cover:
                    // Default pen: width 1, black, style 0.
                    return new PenNet();

                    // Brushes
                case 0x10013:
                case 0x10023:
                case (int)SystemNet.ObjectsNetEnum.TIN:
                case (int)SystemNet.ObjectsNetEnum.Shell:
                    // Default brush from the parameterless BrushNet constructor.
                    return new BrushNet();

                    // Profiles
                case (int)SystemNet.ObjectsNetEnum.Net3D:
                case (int)SystemNet.ObjectsNetEnum.Graph3D:
                case (int)SystemNet.ObjectsNetEnum.Mine:
                    // These object kinds default to a tunnel profile: the brush defaults, plus
                    // width and height 5.
                    return new TunnelProfileNet();
            }
            return null;
        }
        #endregion

        #region interfaces

        /// <summary>
        /// Each call allocates a new native object through the subclass's GetUnmanagedStyle and
        /// wraps its address. Two calls therefore give two separate native objects.
        /// </summary>
        public unsafe IntPtr GetUnmanagedStylePtr()
        {
            return new IntPtr(GetUnmanagedStyle());
        }


        /// <summary>
        /// IntPtr form of the writer. A zero pointer is skipped with no error. Any other pointer is
        /// cast and sent to the pointer overload, which dispatches to the subclass writer.
        /// </summary>
        public unsafe virtual void SetToUnmanagedStyle(IntPtr stylePtr)
        {
            if (stylePtr != IntPtr.Zero)
                SetToUnmanagedStyle((ACStyle*)stylePtr.ToPointer());
        }

        /// <summary>
        /// Each shown subclass allocates its own native struct type through GisCoreNative and fills
        /// it by calling SetToUnmanagedStyle on it before returning it.
        /// </summary>
        public abstract unsafe ACStyle* GetUnmanagedStyle();

        /// <summary>
        /// Each shown subclass builds the copy through its value constructor. Only the fields
        /// passed there are carried over, and styleSize is not among them.
        /// </summary>
        public abstract BaseStyleNet GetClone();

        /// <summary>
        /// Writes this object's fields into an existing native object. The shown overrides cast the
        /// pointer to their own struct type without checking it, so the caller must pass a non-null
        /// object of the matching native type.
        /// </summary>
        public abstract unsafe void SetToUnmanagedStyle(ACStyle* stylePtr);
        #endregion
    }

    #region StyleNet implementations
    /// <summary>
    /// Pen style: a width, a colour and an integer style code, all copied as they stand to and from
    /// the native pen.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PenNet : BaseStyleNet
    {
        [DataMember]
        public int Width;
        /// <summary>
        /// Built with Color.FromArgb(r, g, b), so the alpha is 255 after a read. The alpha is
        /// dropped when writing back.
        /// </summary>
        [DataMember]
        public Color Color;
        [DataMember]
        public int Style;

        #region Generation Methods



        /// <summary>
        /// Unpacks the native colour from 0x00BBGGRR. For example, 0x00336699 gives R = 0x99, G =
        /// 0x66 and B = 0x33. The getter is called once per channel.
        /// </summary>
        public unsafe PenNet(ACPen* pen): 
            base((ACStyle*)pen)
        {
           
            this.Width = SdeBridge.ACPen_GetWidth(pen);

            Color color = Color.FromArgb((int)(SdeBridge.ACPen_GetColor(pen) & 0xFF),
                                         (int)((SdeBridge.ACPen_GetColor(pen) >> 8) & 0xFF),
                                         (int)((SdeBridge.ACPen_GetColor(pen) >> 16) & 0xFF));
            Color = color;
            
            this.Style = SdeBridge.ACPen_GetStyle(pen);
            // Replaces the NullStyle set by the base constructor.
            this.styleNetType = StyleNet.StylesEnum.Pen;
        }

        /// <summary>
        /// Value constructor used by GetClone. It leaves styleSize at 0.
        /// </summary>
        public PenNet(int penWidth, Color penColor, int penStyle)
        {
            this.Width = penWidth;
            this.Color = penColor;
            this.Style = penStyle;
            this.styleNetType = StyleNet.StylesEnum.Pen;
        }

        /// <summary>
        /// Defaults also used by GetDefaultStyleNet for the pen object kinds.
        /// </summary>
        public PenNet()
        {
            this.Width = 1;
            this.Color = Color.Black;
            this.Style = 0;
            this.styleNetType = StyleNet.StylesEnum.Pen;
        }

        #endregion

        #region interfaces

        /// <summary>
        /// The three public fields are copied. Color is a value type, so the copy shares no state
        /// with this object.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            BaseStyleNet retValue = new PenNet(this.Width, this.Color, this.Style);
            return retValue;
        }


        /// <summary>
        /// A new native pen filled from this one; the caller owns it.
        /// </summary>
        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACPen* pen = GisCoreNative.NewPen();
            SetToUnmanagedStyle((ACStyle*)pen);
            return (ACStyle*)pen;
        }

        /// <summary>
        /// Writes the pen back the way the pointer constructor reads it: the colour packed as
        /// 0x00BBGGRR.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            ACPen* pen = (ACPen*)stylePtr;
            GisCoreNative.PenSetWidth(pen, this.Width);
            // The shift operators bind tighter than |, so this packs as R | G<<8 | B<<16. For
            // example, R = 0x99, G = 0x66 and B = 0x33 give 0x00336699, which is the same value
            // the pointer constructor unpacks.
            GisCoreNative.PenSetColor(pen, (uint)(this.Color.R | this.Color.G << 8 | this.Color.B << 16));
            GisCoreNative.PenSetStyle(pen, this.Style);
        }
        #endregion
    }

    /// <summary>
    /// Brush style: an outline pen width and colour, integer style, hatch and background-mode
    /// codes, and fore- and background colours. SymbolBNet, TunnelProfileNet and TrenchProfileNet
    /// extend it and reuse its read and write of these fields.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BrushNet : BaseStyleNet
    {
        [DataMember]
        public int PenWidth;
        [DataMember]
        public Color PenColor;
        [DataMember]
        public int Style;
        [DataMember]
        public int Hatch;
        [DataMember]
        public int BkMode;
        [DataMember]
        public Color ForeGroundColor;
        [DataMember]
        public Color BackGroundColor;

        #region Generation Methods

        /// <summary>
        /// Subclasses pass their own native pointers here cast to ACBrush, so the brush getters
        /// read the brush part of those structs. The subclass body then reads its extra fields.
        /// </summary>
        public unsafe BrushNet(ACBrush* brush) :
            base((ACStyle*)brush)
        {
                                                
            this.PenWidth = SdeBridge.ACBrush_GetPenWidth(brush);

            Color penColor = Color.FromArgb((int)(SdeBridge.ACBrush_GetPenColor(brush) & 0xFF),
                                            (int)((SdeBridge.ACBrush_GetPenColor(brush) >> 8) & 0xFF),
                                            (int)((SdeBridge.ACBrush_GetPenColor(brush) >> 16) & 0xFF));
            this.PenColor = penColor;
            // Style, hatch and background mode are kept as raw native integers, with no mapping or
            // range check.
            this.Style = SdeBridge.ACBrush_GetStyle(brush);
            this.Hatch = SdeBridge.ACBrush_GetHatch(brush);
            this.BkMode = SdeBridge.ACBrush_GetBkMode(brush);


            // Both fill colours are unpacked from 0x00BBGGRR like the pen colour. Each channel is
            // masked to 0..255.
            Color fgColor = Color.FromArgb((int)(SdeBridge.ACBrush_GetForeGround(brush) & 0xFF),
                                           (int)((SdeBridge.ACBrush_GetForeGround(brush) >> 8) & 0xFF),
                                           (int)((SdeBridge.ACBrush_GetForeGround(brush) >> 16) & 0xFF));
            this.ForeGroundColor = fgColor;

            Color bgColor = Color.FromArgb((int)(SdeBridge.ACBrush_GetBackGround(brush) & 0xFF),
                                            (int)((SdeBridge.ACBrush_GetBackGround(brush) >> 8) & 0xFF),
                                            (int)((SdeBridge.ACBrush_GetBackGround(brush) >> 16) & 0xFF));
            this.BackGroundColor = bgColor;

            // Set here, and then overwritten by any subclass whose constructor runs after this
            // one.
            this.styleNetType = StyleNet.StylesEnum.Brush;
        }

        public BrushNet(int penWidth, Color penColor, int style, int hatch, int bkMode, 
                        Color foreGroundColor, Color backGroundColor)
        {
            this.PenWidth = penWidth;
            this.PenColor = penColor;
            this.Style = style;
            this.Hatch = hatch;
            this.BkMode = bkMode;
            this.ForeGroundColor = foreGroundColor; 
			this.BackGroundColor = backGroundColor;
            this.styleNetType = StyleNet.StylesEnum.Brush;
        }


        /// <summary>
        /// Default brush: a black outline of width 1, style and hatch 0, background mode 2, a
        /// mid-grey (128, 128, 128) foreground and a black background.
        /// </summary>
        public BrushNet()
        {
            this.PenWidth = 1;
            this.PenColor = Color.Black;
            this.Style = 0;
            this.Hatch = 0;
            this.BkMode = 2;
            this.ForeGroundColor = Color.FromArgb(128, 128, 128);
            this.BackGroundColor = Color.FromArgb(0, 0, 0);
            this.styleNetType = StyleNet.StylesEnum.Brush;
        }

        #endregion

        #region interfaces

        /// <summary>
        /// Copies all seven brush fields through the value constructor. Subclasses override this so
        /// that their extra fields are kept too.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            BaseStyleNet retValue = new BrushNet(this.PenWidth, this.PenColor, this.Style, 
                                                 this.Hatch, this.BkMode, this.ForeGroundColor, this.BackGroundColor
                                                 );
            return retValue;
        }



        /// <summary>
        /// A new native brush filled from this one; the caller owns it.
        /// </summary>
        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACBrush* brush = GisCoreNative.NewBrush();
            SetToUnmanagedStyle((ACStyle*)brush);
            return (ACStyle*)brush;
        }

        /// <summary>
        /// Writes every brush field back the way the pointer constructor reads them. The native
        /// style and background mode codes are written as they are held.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            // The brush writer is also the first step of each subclass writer, which passes its
            // own struct pointer here.
            ACBrush* brush = (ACBrush*)stylePtr;
            GisCoreNative.BrushSetPenWidth(brush, this.PenWidth);
            GisCoreNative.BrushSetPenColor(brush, (uint)(this.PenColor.R | this.PenColor.G << 8 | this.PenColor.B << 16));
            GisCoreNative.BrushSetStyle(brush, this.Style);
            GisCoreNative.BrushSetHatch(brush, this.Hatch);
            GisCoreNative.BrushSetBkMode(brush, this.BkMode);
            GisCoreNative.BrushSetForeColor(brush, (uint)(this.ForeGroundColor.R | this.ForeGroundColor.G << 8 | this.ForeGroundColor.B << 16));
            GisCoreNative.BrushSetBGColor(brush, (uint)(this.BackGroundColor.R | this.BackGroundColor.G << 8 | this.BackGroundColor.B << 16));
        }
        #endregion
    }

    /// <summary>
    /// Brush-based symbol that adds a symbol code and a width. Both are held as int but written to
    /// native as 16-bit values.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SymbolBNet : BrushNet
    {
        #region public members
        [DataMember]
        public int Letter;
        [DataMember]
        public int Width; 
        #endregion

        #region Generation Methods

        /// <summary>
        /// The base constructor reads the brush fields from the same pointer and tags the object as
        /// Brush. Letter and Width are read after that, and the tag is replaced with SymbolB.
        /// </summary>
        public unsafe SymbolBNet(ACSymbolB* symbolB) : 
            base((ACBrush*) symbolB)
        {
            this.Letter = (int)SdeBridge.ACSymbolB_GetLetter(symbolB);
            this.Width = SdeBridge.ACSymbolB_GetWidth(symbolB);

            this.styleNetType = StyleNet.StylesEnum.SymbolB;
        }

        public SymbolBNet(int penWidth, Color penColor, int style, int hatch, int bkMode,
                          Color foreGroundColor, Color backGroundColor, int letter, int width)
            : base(penWidth, penColor, style, hatch, bkMode, foreGroundColor, backGroundColor)
        {
            this.Letter = letter;
            this.Width = width;
            this.styleNetType = StyleNet.StylesEnum.SymbolB;
        }

        /// <summary>
        /// The BrushNet defaults, plus Letter 0 and Width 5.
        /// </summary>
        public SymbolBNet():
            base()
        {
            this.Letter = 0;
            this.Width = 5;
            this.styleNetType = StyleNet.StylesEnum.SymbolB;
        }

        #endregion
        #region interfaces

        /// <summary>
        /// Passes the brush fields and both symbol fields, so the clone keeps the SymbolB tag and
        /// every public value.
        /// </summary>
        public override BaseStyleNet GetClone()
        {            
            BaseStyleNet ret = new SymbolBNet(this.PenWidth, this.PenColor, this.Style, this.Hatch, this.BkMode,
                                              this.ForeGroundColor, this.BackGroundColor, this.Letter, this.Width);
            return ret;
        }



        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            // Allocates a native SymbolB, not a plain brush, so that the letter setters below have
            // the fields they write.
            ACSymbolB* symbolB = GisCoreNative.NewSymbolB();
            SetToUnmanagedStyle((ACStyle*)symbolB);
            return (ACStyle*)symbolB;
        }

        /// <summary>
        /// The brush part first, then the symbol code and width, both cut to 16 bits.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            base.SetToUnmanagedStyle(stylePtr);
            // The (ushort) cast keeps the low 16 bits. For example, a Letter of 70000 is written
            // as 70000 − 65536 = 4464.
            GisCoreNative.SymbolBSetLetter((ACSymbolB*)stylePtr, (ushort)this.Letter);
            GisCoreNative.SymbolBSetLetterWidth((ACSymbolB*)stylePtr, (ushort)this.Width);
        }
        #endregion
    }


    /// <summary>
    /// Font style in LOGFONT form: face, escapement, size, weight and the italic, underline and
    /// strike-out flags, plus background mode and the two colours. The flag fields are protected,
    /// and their property setters refuse any combination that the current font family does not
    /// offer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FontNet : BaseStyleNet
    {
        /// <summary>
        /// Built only by the FaceName setter. The Weight, Italic, Underline and StrikeOut setters
        /// query it, so they need it to be set first.
        /// </summary>
        [DataMember]
        protected FontFamily LFFontFamily;
        [DataMember]
        protected string LFFaceName;
        [DataMember]
        protected int LFEscapement;
        [DataMember]
        protected int LFWidth;
        [DataMember]
        protected int LFHeight;
        [DataMember]
        protected int LFWeight;
        [DataMember]
        protected byte LFItalic;
        [DataMember]
        protected byte LFUnderline;
        [DataMember]
        protected byte LFStrikeOut;
        [DataMember]
        public int BkMode;
        [DataMember]
        public Color TextColor;
        [DataMember]
        public Color BackGroundColor;

        #region properties
        /// <summary>
        /// The setter builds a GDI+ FontFamily from the name. A name that does not match an
        /// installed family makes that constructor throw ArgumentException, and the face name has
        /// already been stored by then.
        /// </summary>
        public string FaceName
        {
            get
            {
                return LFFaceName;
            }
            // The family is looked up with the name, because the flag setters check the styles
            // against it.
            set
            {
                LFFaceName = value;
                LFFontFamily = new FontFamily(value);
            }
        }

        /// <summary>
        /// Escapement, Width and Height are plain pass-throughs with no check against the font
        /// family.
        /// </summary>
        public int Escapement
        {
            get
            {
                return LFEscapement;
            }
            set
            {
                LFEscapement = value;
            }
        }

        public int Width
        {
            get
            {
                return LFWidth;
            }
            set
            {
                LFWidth = value;
            }
        }

        public int Height
        {
            get
            {
                return LFHeight;
            }
            set
            {
                LFHeight = value;
            }
        }

        /// <summary>
        /// Any non-zero value counts as bold. The setter applies bold to the current flag set, or
        /// clears it when the value is 0, and stores the value only if the family supports that
        /// full combination. Otherwise the old weight stays and no error is raised. For example,
        /// setting 400 on a family that has no bold face leaves Weight unchanged.
        /// </summary>
        public int Weight
        {
            get
            {
                return LFWeight;
            }
            set
            {
                FontStyle fontStyle = GetFontStyle();

                if (value != 0)
                {
                    fontStyle = fontStyle | FontStyle.Bold;
                }
                else
                {
                    fontStyle = fontStyle & (~FontStyle.Bold);
                }

                if (LFFontFamily.IsStyleAvailable(fontStyle))
                {
                    LFWeight = value;
                }
            }
        }

        /// <summary>
        /// Same check as Weight, for the italic flag. The value is stored only if the family offers
        /// the current style with italic set (or cleared, for 0).
        /// </summary>
        public Byte Italic
        {
            get
            {
                return LFItalic;
            }
            set
            {                
                FontStyle fontStyle = GetFontStyle();
                
                if (value != 0)
                {
                    fontStyle = fontStyle | FontStyle.Italic;
                }
                else
                {
                    fontStyle = fontStyle & (~FontStyle.Italic);
                }
                if (LFFontFamily.IsStyleAvailable(fontStyle))
                {
                    LFItalic = value;
                }
            }
        }

        /// <summary>
        /// Same check as Weight, for the underline flag.
        /// </summary>
        public Byte Underline
        {
            get
            {
                return LFUnderline;
            }
            set
            {
                FontStyle fontStyle = GetFontStyle();

                if (value != 0)
                {
                    fontStyle = fontStyle | FontStyle.Underline;
                }
                else
                {
                    fontStyle = fontStyle & (~FontStyle.Underline);
                }

                if (LFFontFamily.IsStyleAvailable(fontStyle))
                {
                    LFUnderline = value;
                }
            }
        }

        /// <summary>
        /// Same check as Weight, for the strike-out flag.
        /// </summary>
        public Byte StrikeOut
        {
            get
            {
                return LFStrikeOut;
            }
            set
            {
                FontStyle fontStyle = GetFontStyle();

                if (value != 0)
                {
                    fontStyle = fontStyle | FontStyle.Strikeout;
                }
                else
                {
                    fontStyle = fontStyle & (~FontStyle.Strikeout);
                }
                if (LFFontFamily.IsStyleAvailable(fontStyle))
                {
                    LFStrikeOut = value;
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Builds a GDI+ FontStyle from the four flags, treating any non-zero value as set. The
        /// italic step assigns rather than ORs, which is the same thing because Regular is 0 at
        /// that point. For example, Italic 1 and Weight 400 give Italic | Bold.
        /// </summary>
        public FontStyle GetFontStyle()
        {
            FontStyle retValue = FontStyle.Regular;

            if (Italic != 0)
                retValue = FontStyle.Italic;

            if (Weight != 0)
                retValue = retValue | FontStyle.Bold;

            if (StrikeOut != 0)
                retValue = retValue | FontStyle.Strikeout;

            if (Underline != 0)
                retValue = retValue | FontStyle.Underline;

            return retValue;
        }
        #endregion

        #region getting flags

        /// <summary>
        /// Probes support by setting italic to 1 and then to 0 through the checking setter. If
        /// either value fails to stick, the result is false. The saved value is then put back
        /// through the same setter. The probe changes the object while it runs.
        /// </summary>
        public Boolean IsItalicAvailable
        {
            get
            {
                Boolean retValue = true;

                Byte saveValue = Italic,
                     valueToSet;

                valueToSet = 1;
                Italic = valueToSet;
                if (Italic != valueToSet)
                    retValue = false;


                valueToSet = 0;
                Italic = valueToSet;
                if (Italic != valueToSet)
                    retValue = false;

                Italic = saveValue;

                return retValue;
            }
        }

        /// <summary>
        /// Probes with 400 as a non-zero weight, then with 0, and then restores the saved weight. A
        /// refused value gives false.
        /// </summary>
        public Boolean IsBoldAvailable
        {
            get
            {
                Boolean retValue = true;

                Int32 saveValue = Weight,
                      valueToSet;

                valueToSet = 400;
                Weight = valueToSet;
                if (Weight != valueToSet)
                    retValue = false;

                valueToSet = 0;
                Weight = valueToSet;
                if (Weight != valueToSet)
                    retValue = false;

                Weight = saveValue;

                return retValue;
            }
        }

        /// <summary>
        /// Same probe as IsItalicAvailable, for the underline flag.
        /// </summary>
        public Boolean IsUnderlineAvailable
        {
            get
            {
                Boolean retValue = true;

                Byte saveValue = Underline,
                     valueToSet;

                valueToSet = 1;
                Underline = valueToSet;
                if (Underline != valueToSet)
                    retValue = false;

                valueToSet = 0;
                Underline = valueToSet;
                if (Underline != valueToSet)
                    retValue = false;

                Underline = saveValue;

                return retValue;
            }
        }

        /// <summary>
        /// Same probe as IsItalicAvailable, for the strike-out flag.
        /// </summary>
        public Boolean IsStrikeOutAvailable
        {
            get
            {
                Boolean retValue = true;

                Byte saveValue = StrikeOut,
                     valueToSet;

                valueToSet = 1;
                StrikeOut = valueToSet;
                if (StrikeOut != valueToSet)
                    retValue = false;

                valueToSet = 0;
                StrikeOut = valueToSet;
                if (StrikeOut != valueToSet)
                    retValue = false;

                StrikeOut = saveValue;

                return retValue;
            }
        }
        #endregion
        #region Generation Methods

        /// <summary>
        /// Reads the LOGFONT fields and the two colours, unpacked as in PenNet.
        /// </summary>
        public unsafe FontNet(ACFont* font) :
            base((ACStyle*)font)
        {
            // The fields are written directly, bypassing the checking setters, because the family
            // does not exist yet.
            this.LFEscapement = GisCoreNative.FontGetEscapement(font);
            this.LFWidth = GisCoreNative.FontGetWidth(font);
            this.LFHeight = GisCoreNative.FontGetHeight(font);
            this.LFWeight = GisCoreNative.FontGetWeight(font);
            this.LFItalic = GisCoreNative.FontGetItalic(font);
            this.LFUnderline = GisCoreNative.FontGetUnderline(font);
            this.LFStrikeOut = GisCoreNative.FontGetStrikeOut(font);
            this.BkMode = GisCoreNative.FontGetBkMode(font);
            // Both colours are unpacked from 0x00BBGGRR like the pen colour.
            this.TextColor = Color.FromArgb((int)(GisCoreNative.FontGetColor(font) & 0xFF),
                                            (int)((GisCoreNative.FontGetColor(font) >> 8) & 0xFF),
                                            (int)((GisCoreNative.FontGetColor(font) >> 16) & 0xFF));
            this.BackGroundColor = Color.FromArgb((int)(GisCoreNative.FontGetBGColor(font) & 0xFF),
                                                  (int)((GisCoreNative.FontGetBGColor(font) >> 8) & 0xFF),
                                                  (int)((GisCoreNative.FontGetBGColor(font) >> 16) & 0xFF));
            this.styleNetType = StyleNet.StylesEnum.Font;
            // The face name comes last and goes through the setter, so LFFontFamily is built from
            // it. An unknown native face name throws here.
            FaceName = new string(GisCoreNative.FontGetFaceName(font));
        }

        /// <summary>
        /// Default font: the generic sans-serif family, the default LOGFONT size and weight, and
        /// the device defaults of black text on an opaque white background.
        /// </summary>
        public FontNet()
        {
            // All LOGFONT numbers and flags are 0.
            this.LFEscapement = 0;
            this.LFWidth = 0;
            this.LFHeight = 0;
            this.LFWeight = 0;
            this.LFItalic = 0;
            this.LFUnderline = 0;
            this.LFStrikeOut = 0;
            this.BkMode = 2;
            this.TextColor = Color.Black;
            this.BackGroundColor = Color.White;
            this.styleNetType = StyleNet.StylesEnum.Font;
            // Goes through the setter so that LFFontFamily exists before any flag setter runs.
            FaceName = FontFamily.GenericSansSerif.Name;
        }

        /// <summary>
        /// Value constructor used by GetClone and SymbolNet. The flags are stored directly, without
        /// the availability check.
        /// </summary>
        public FontNet(String lfFaceName, Int32 lfEscapement, Int32 lfWidth, 
                       Int32 lfHeight, Int32 lfWeight, 
                       Byte lfItalic, Byte lfUnderline, Byte lfStrikeOut, 
                       Int32 bkMode, Color textColor, Color backGroundColor)
        {
            this.LFFaceName = lfFaceName;
            this.LFEscapement = lfEscapement;
            this.LFWidth = lfWidth;
            this.LFHeight = lfHeight;
            this.LFWeight = lfWeight;
            this.LFItalic = lfItalic;
            this.LFUnderline = lfUnderline;
            this.LFStrikeOut = lfStrikeOut;

            this.BkMode = bkMode;
            this.TextColor = textColor;
            this.BackGroundColor = backGroundColor;

            this.styleNetType = StyleNet.StylesEnum.Font;

            // Runs the FaceName setter on the value just stored, so that LFFontFamily is built
            // from it.
            FaceName = FaceName;
        }

        #endregion

        #region interfaces

        /// <summary>
        /// Passes the protected fields directly, so the flags are copied without being checked
        /// again.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            BaseStyleNet ret = new FontNet(this.LFFaceName, this.LFEscapement, this.LFWidth,
                                           this.LFHeight, this.LFWeight, this.LFItalic, this.LFUnderline,
                                           this.LFStrikeOut, this.BkMode, this.TextColor, this.BackGroundColor);
            return ret;
        }


        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACFont* font = GisCoreNative.NewFont();
            SetToUnmanagedStyle((ACStyle*)font);
            return (ACStyle*)font;
        }

        /// <summary>
        /// Writes the LOGFONT fields and the two colours back the way the pointer constructor
        /// reads them.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            ACFont* font = (ACFont*)stylePtr;
            // The fixed statement pins the string for the duration of the native call, and the
            // pointer is only valid inside this block. If LFFaceName is null, the pointer is null.
            fixed (char* faceName = this.LFFaceName)
            {
                GisCoreNative.FontSetFaceName(font, faceName);
            }
            GisCoreNative.FontSetEscapement(font, this.LFEscapement);
            GisCoreNative.FontSetWidth(font, this.LFWidth);
            GisCoreNative.FontSetHeight(font, this.LFHeight);
            GisCoreNative.FontSetWeight(font, this.LFWeight);
            GisCoreNative.FontSetItalic(font, this.LFItalic);
            GisCoreNative.FontSetUnderline(font, this.LFUnderline);
            GisCoreNative.FontSetStrikeOut(font, this.LFStrikeOut);
            GisCoreNative.FontSetBkMode(font, this.BkMode);
            GisCoreNative.FontSetColor(font, (uint)(this.TextColor.R | this.TextColor.G << 8 | this.TextColor.B << 16));
            GisCoreNative.FontSetBGColor(font, (uint)(this.BackGroundColor.R | this.BackGroundColor.G << 8 | this.BackGroundColor.B << 16));
        }
        #endregion
    }

    /// <summary>
    /// Font-based symbol that adds a one-byte symbol code on top of every FontNet field.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SymbolNet : FontNet
    {
        #region public members
        [DataMember]
        public byte Letter;
        #endregion

        #region Generation Methods
        
        public unsafe SymbolNet(ACSymbol* symbol)
            : base((ACFont*)symbol)
        {
            // The (byte) cast keeps only the low 8 bits of the native value.
            this.Letter = (byte)SdeBridge.ACSymbol_GetLetter(symbol);

            this.styleNetType = StyleNet.StylesEnum.Symbol;
        }

        /// <summary>
        /// Every FontNet value goes through the base value constructor, which builds the font
        /// family; then the symbol code is set.
        /// </summary>
        public SymbolNet(String lfFaceName, Int32 lfEscapement, Int32 lfWidth,
                         Int32 lfHeight, Int32 lfWeight,
                         Byte lfItalic, Byte lfUnderline, Byte lfStrikeOut,
                         Int32 bkMode, Color textColor, Color backGroundColor,
                         Byte letter)
            : base(lfFaceName, lfEscapement, lfWidth, lfHeight, lfWeight, lfItalic, 
                   lfUnderline, lfStrikeOut, bkMode, textColor, backGroundColor)
        {
            this.Letter = letter;
            this.styleNetType = StyleNet.StylesEnum.Symbol;
        }

        /// <summary>
        /// The FontNet defaults, plus a fixed default symbol code.
        /// </summary>
        public SymbolNet()
            : base()
        {
            this.Letter = 0xb7;
            this.styleNetType = StyleNet.StylesEnum.Symbol;
        }

        #endregion
        #region interfaces

        public override BaseStyleNet GetClone()
        {
            BaseStyleNet ret = new SymbolNet(this.LFFaceName, this.LFEscapement, this.LFWidth,
                                             this.LFHeight, this.LFWeight, this.LFItalic, this.LFUnderline,
                                             this.LFStrikeOut, this.BkMode, this.TextColor, this.BackGroundColor,
                                             this.Letter);
            return ret;
        }


        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACSymbol* symbol = GisCoreNative.NewSymbol();
            SetToUnmanagedStyle((ACStyle*)symbol);
            return (ACStyle*)symbol;
        }

        /// <summary>
        /// The font part is written first, through FontNet's writer, and then the symbol code on
        /// the same native object.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            base.SetToUnmanagedStyle(stylePtr);
            GisCoreNative.SymbolSetLetter((ACSymbol*)stylePtr, this.Letter);
        }
        #endregion
    }


    /// <summary>
    /// Brush-based tunnel profile that adds a symbol code and a float width and height.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TunnelProfileNet : BrushNet
    {
        #region public members
        [DataMember]
        public int Letter;
        [DataMember]
        public float Width;
        [DataMember]
        public float Height;
        #endregion

        #region Generation Methods
        /// <summary>
        /// The brush fields are read through the base constructor from the same pointer. The height
        /// getter's result is cast to float.
        /// </summary>
        public unsafe TunnelProfileNet(ACTunnelProfile* tunnelProfile) :
            base((ACBrush*) tunnelProfile)
        {
            this.Letter = (int)SdeBridge.ACTunnelProfile_GetLetter(tunnelProfile);
            this.Width = SdeBridge.ACTunnelProfile_GetWidth(tunnelProfile);
            this.Height = (float)SdeBridge.ACTunnelProfile_GetHeight(tunnelProfile);
            this.styleNetType = StyleNet.StylesEnum.Tunnel;
        }

        public TunnelProfileNet(int penWidth, Color penColor, int style, int hatch, int bkMode,
                                Color foreGroundColor, Color backGroundColor, int letter, 
                                float width, float height) : 
            base(penWidth, penColor, style, hatch, bkMode, foreGroundColor, backGroundColor)
        {
            this.Letter = letter;
            this.Width = width;
            this.Height = height;
            this.styleNetType = StyleNet.StylesEnum.Tunnel;
        }

        /// <summary>
        /// The brush defaults, plus Letter 0, width 5 and height 5.
        /// </summary>
        public TunnelProfileNet() :
            base()
        {
            this.Letter = 0;
            this.Width = 5;
            this.Height = 5F;
            this.styleNetType = StyleNet.StylesEnum.Tunnel;
        }
        #endregion
        #region interfaces

        /// <summary>
        /// Passes all brush fields and the three profile fields, so the clone keeps every public
        /// value.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            BaseStyleNet ret = new TunnelProfileNet(this.PenWidth, this.PenColor, this.Style, this.Hatch,
                                                    this.BkMode, this.ForeGroundColor, this.BackGroundColor, this.Letter, this.Width, this.Height);
            return ret;
        }


        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACTunnelProfile* tunnelProfile = GisCoreNative.NewTunnelProfile();
            SetToUnmanagedStyle((ACStyle*)tunnelProfile);
            return (ACStyle*)tunnelProfile;
        }

        /// <summary>
        /// The brush fields are written first. Then the letter is written, cut to 16 bits as in
        /// SymbolBNet, and width and height are written as floats.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            base.SetToUnmanagedStyle(stylePtr);
            GisCoreNative.TunnelSetLetter((ACTunnelProfile*)stylePtr, (ushort)this.Letter);
            GisCoreNative.TunnelSetNetWidth((ACTunnelProfile*)stylePtr, this.Width);
            GisCoreNative.TunnelSetNetHeight((ACTunnelProfile*)stylePtr, this.Height);
        }
        #endregion
    }

    /// <summary>
    /// Brush-based trench profile, like TunnelProfileNet with an extra float shift.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TrenchProfileNet : BrushNet
    {
        #region public members
        [DataMember]
        public int Letter;
        [DataMember]
        public float Width;
        [DataMember]
        public float Height;
        [DataMember]
        public float Shift;
        #endregion

        #region Generation Methods

        /// <summary>
        /// The brush fields are read through the base constructor from the same pointer, and then
        /// the four trench fields.
        /// </summary>
        public unsafe TrenchProfileNet(ACTrenchProfile* trenchProfile) :
            base((ACBrush*) trenchProfile)
        {
            this.Letter = (int)SdeBridge.ACTrenchProfile_GetLetter(trenchProfile);
            this.Width = SdeBridge.ACTrenchProfile_GetWidth(trenchProfile);
            this.Height = SdeBridge.ACTrenchProfile_GetHeight(trenchProfile);
            this.Shift = SdeBridge.ACTrenchProfile_GetShift(trenchProfile);
            this.styleNetType = StyleNet.StylesEnum.Trench;
        }

        public TrenchProfileNet(int penWidth, Color penColor, int style, int hatch, int bkMode,
                                Color foreGroundColor, Color backGroundColor, int letter,
                                float width, float height, float shift) :
            base(penWidth, penColor, style, hatch, bkMode, foreGroundColor, backGroundColor)
        {
            this.Letter = letter;
            this.Width = width;
            this.Height = height;
            this.Shift = shift;
            this.styleNetType = StyleNet.StylesEnum.Trench;
        }

        /// <summary>
        /// The brush defaults, plus Letter 0, width and height 5, and shift 10.
        /// </summary>
        public TrenchProfileNet() :
            base()
        {
            this.Letter = 0;
            this.Width = 5;
            this.Height = 5;
            this.Shift = 10;
            this.styleNetType = StyleNet.StylesEnum.Trench;
        }
        #endregion
        #region interfaces

        /// <summary>
        /// Passes all brush fields and the four trench fields.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            BaseStyleNet ret = new TrenchProfileNet(this.PenWidth, this.PenColor, this.Style, this.Hatch,
                                                    this.BkMode, this.ForeGroundColor, this.BackGroundColor, this.Letter, this.Width, this.Height, this.Shift);
            return ret;
        }

        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACTrenchProfile* trenchProfile = GisCoreNative.NewTrenchProfile();
            SetToUnmanagedStyle((ACStyle*)trenchProfile);
            return (ACStyle*)trenchProfile;
        }

        /// <summary>
        /// The brush fields are written first. Then the letter is written, cut to 16 bits, followed
        /// by width, height and shift.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            base.SetToUnmanagedStyle(stylePtr);
            GisCoreNative.TrenchSetLetter((ACTrenchProfile*)stylePtr, (ushort)this.Letter);
            GisCoreNative.TrenchSetNetWidth((ACTrenchProfile*)stylePtr, this.Width);
            GisCoreNative.TrenchSetNetHeight((ACTrenchProfile*)stylePtr, this.Height);
            GisCoreNative.TrenchSetNetShift((ACTrenchProfile*)stylePtr, this.Shift);
        }
        #endregion

    }
    #endregion
}
