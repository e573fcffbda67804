/*
 * Managed data-contract mirrors of native styling and theme structures: incremental color
 * palettes, value-range inflections, map directory metadata, and themes that hold raw native style
 * addresses. Pointer constructors copy native fields into managed members, while GetUnmanagedStyle
 * and SetToUnmanagedStyle write an incremental palette back to native memory through
 * fillUnmanagedStyle. Themes keep native style addresses in Styles and build serializable
 * BaseStyleNet copies in StylesNet through TranslateToNet, so StylesNet reflects the native side
 * only as of the last call. NullifyThemeUnmanaged detaches a theme by clearing its theme pointer
 * and every style address. SemanticManager and ColorCycleGradientThemeNet read or change native
 * memory directly through pointers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using PriveRo.Syvotro.Common;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [Serializable]
    [DataContract]
    public partial class ACIncrementalNet : BaseStyleNet
    {
        /// <summary>
        /// Palette classes in native order. A null entry stands for a native slot that was null,
        /// and it is kept so that positions match native indices.
        /// </summary>
        [DataMember]
        public List<IncrementalDescNet> Inflections;

        /// <summary>
        /// Description used for cells with no data. It is copied in and written back separately
        /// from the inflections.
        /// </summary>
        [DataMember]
        public IncrementalDescNet NoDataDesc;

        [DataMember]
        public string Caption;
        
        [DataMember]
        public string Comment1;

        [DataMember]
        public string Comment2;
        
        /// <summary>
        /// Copies a native incremental palette into managed members. The base constructor reads the
        /// shared style fields from the same pointer, viewed as an ACStyle.
        /// </summary>
        public unsafe ACIncrementalNet(Incremental* incremental)
            : base((ACStyle*) incremental)
        {
            var i = 0;
            Inflections = new List<IncrementalDescNet>();
            NoDataDesc = new IncrementalDescNet(incremental->noDataDesc);
            // The native caption and comments are copied into new managed strings, so later
            // changes on either side are not shared.
            Caption = new string(incremental->caption);
            Comment1 = new string(incremental->comment1);
            Comment2 = new string(incremental->comment2);
            // Set after the base constructor has run, so the incremental kind replaces whatever
            // kind the base assigned.
            styleNetType = StyleNet.StylesEnum.Incremental;
            i = 0;
            // Walks exactly countOfInflections native entries. For a count of 3 with slot 1 null,
            // Inflections becomes [copy, null, copy].
            while (i < incremental->countOfInflections)
            {
                if (incremental->inflections[i] != null)
                {
                    Inflections.Add(new IncrementalDescNet(incremental->inflections[i]));
                }
                else
                {
                    Inflections.Add(null);
                }
                i++;
            }
        }

        /// <summary>
        /// Stores the given list and description by reference without copying them. GetClone passes
        /// null for the list here and assigns the real list afterwards.
        /// </summary>
        public ACIncrementalNet(List<IncrementalDescNet> inflections, IncrementalDescNet noDataDesc,
                                string caption, string comment1, string comment2)
        {
            Inflections = inflections;
            NoDataDesc = noDataDesc;
            Caption = caption;
            Comment1 = comment1;
            Comment2 = comment2;
            styleNetType = StyleNet.StylesEnum.Incremental;
        }

        /// <summary>
        /// Empty palette with empty strings, so fillUnmanagedStyle can pin the strings and write a
        /// count of zero.
        /// </summary>
        public ACIncrementalNet()
        {
            Inflections = new List<IncrementalDescNet>();
            NoDataDesc = new IncrementalDescNet();
            Caption = string.Empty;
            Comment1 = string.Empty;
            Comment2 = string.Empty;
            styleNetType = StyleNet.StylesEnum.Incremental;
        }
        
        /// <summary>
        /// Allocates a fresh native palette and fills it from this object. The returned pointer
        /// addresses the same memory as the Incremental, viewed as its ACStyle base.
        /// </summary>
        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            Incremental* incremental = CreateUnmanagedStyle();
            fillUnmanagedStyle(incremental);
            ACStyle* aCStyle = (ACStyle*) incremental;
            return aCStyle;
        }

        /// <summary>
        /// Overwrites an existing native style in place. The pointer must really address an
        /// Incremental, because it is cast without any check.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            fillUnmanagedStyle((Incremental*) stylePtr);
        }

        /// <summary>
        /// A new native incremental palette of this style's kind; the caller owns it.
        /// </summary>
        protected virtual unsafe Incremental* CreateUnmanagedStyle()
        {
            // The kind passed to the native allocator comes from styleNetType. A subclass that
            // only changes that field, such as TransparentIncrementalNet, therefore gets its own
            // native kind without overriding this method.
            return GisCoreNative.NewIncremental((int) styleNetType);
        }

        /// <summary>
        /// Writes the palette back the way the pointer constructor reads it; a null class slot
        /// stays empty in the native array.
        /// </summary>
        protected unsafe void fillUnmanagedStyle(Incremental* incremental)
        {
            ACStyle* style = (ACStyle*) incremental;
            // The strings are pinned only for the three setter calls, which receive their
            // addresses.
            fixed (char* caption = Caption, comment1 = Comment1, comment2 = Comment2)
            {
                style->SetCaption(caption);
                style->SetComment1(comment1);
                style->SetComment2(comment2);
            }
            NoDataDesc.SetToUnmanaged(incremental->noDataDesc);
            // The native count is set before any entry is written, because the loop then writes
            // into inflections[i] for every index below Inflections.Count.
            incremental->SetCountOfInflections(Inflections.Count);
            for (var i = 0; i < Inflections.Count; i++)
            {
                // A null managed entry writes nothing, so that native slot keeps whatever it held
                // after the count was set.
                if (Inflections[i] != null)
                {
                    Inflections[i].SetToUnmanaged(incremental->inflections[i]);
                }
            }
        }

        /// <summary>
        /// Deep copy: the no-data description and every non-null inflection are cloned, null slots
        /// stay null, and the immutable strings are shared.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            var i = 0;
            List<IncrementalDescNet> incrementalDescNetList;
            ACIncrementalNet aCIncrementalNet = null;
            incrementalDescNetList = null;
            // A null list is passed first, and the cloned list is assigned once it has been built.
            aCIncrementalNet = new ACIncrementalNet(null, NoDataDesc.GetClone(), Caption, Comment1, Comment2);
            incrementalDescNetList = new List<IncrementalDescNet>();
            for (i = 0; i < Inflections.Count; i++)
            {
                incrementalDescNetList.Add(Inflections[i]?.GetClone());
            }
            aCIncrementalNet.Inflections = incrementalDescNetList;
            return aCIncrementalNet;
        }
    }
    
    /// <summary>
    /// Incremental palette of the transparent kind. It reuses all of the base class's reading and
    /// writing and differs only in styleNetType.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TransparentIncrementalNet : ACIncrementalNet
    {
        /// <summary>
        /// The base constructor reads the native data through the Incremental view, and then the
        /// kind is replaced with the transparent one.
        /// </summary>
        public unsafe TransparentIncrementalNet(TransparentIncremental* transparentIncremental)
            : base((Incremental*) transparentIncremental)
        {
            styleNetType = StyleNet.StylesEnum.TransparentIncremental;
        }
        
        public TransparentIncrementalNet(List<IncrementalDescNet> inflections, IncrementalDescNet noDataDesc,
                                         string caption, string comment1, string comment2)
            : base(inflections, noDataDesc, caption, comment1, comment2)
        {
            styleNetType = StyleNet.StylesEnum.TransparentIncremental;
        }

        /// <summary>
        /// The base parameterless constructor runs first, creating the empty palette and setting
        /// the incremental kind, which this line then overrides.
        /// </summary>
        public TransparentIncrementalNet()
        {
            styleNetType = StyleNet.StylesEnum.TransparentIncremental;
        }

        /// <summary>
        /// Overridden so the clone keeps the transparent type and kind. The copying itself matches
        /// the base GetClone.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            var i = 0;
            List<IncrementalDescNet> incrementalDescNetList;
            TransparentIncrementalNet transparentIncrementalNetClone = null;
            incrementalDescNetList = null;
            transparentIncrementalNetClone = new TransparentIncrementalNet(null, NoDataDesc.GetClone(), Caption,
                                                                           Comment1, Comment2);
            incrementalDescNetList = new List<IncrementalDescNet>();
            for (i = 0; i < Inflections.Count; i++)
            {
                incrementalDescNetList.Add(Inflections[i]?.GetClone());
            }
            transparentIncrementalNetClone.Inflections = incrementalDescNetList;
            return transparentIncrementalNetClone;
        }
    }

    /// <summary>
    /// A pair of scale bounds. The parameterless constructor leaves both at zero.
    /// </summary>
    [DataContract]
    public class ScaleInflectionNet
    {
        [DataMember]
        public double InflectionStart;

        [DataMember]
        public double InflectionEnd;

        public ScaleInflectionNet(double inflectionStart, double inflectionEnd)
        {
            InflectionStart = inflectionStart;
            InflectionEnd = inflectionEnd;
        }

        public ScaleInflectionNet()
        {
            InflectionStart = 0d;
            InflectionEnd = 0d;
        }
    }

    /// <summary>
    /// Describes one map directory: its identity, layer kind, file path, Z and A value ranges, and
    /// a minimum and maximum pair for each attribute.
    /// </summary>
    [DataContract]
    public class MapDirectoryNet
    {
        [DataMember]
        public int MapDirectoryId;

        [DataMember]
        public string PrimaryTheme;

        [DataMember]
        public SystemNet.ObjectsNetEnum MapDirectoryType;

        [DataMember]
        public SystemNet.SpatialDataEnum LayerType;

        [DataMember]
        public string FilePath;

        [DataMember]
        public double MinZAttr;

        [DataMember]
        public double MaxZAttr;

        /// <summary>
        /// attrMin and attrMax are parallel lists, so entry i of each belongs to attribute i.
        /// AddMinMax is the only code here that grows them, and it always grows both together.
        /// </summary>
        [DataMember]
        private List<double> attrMin;

        [DataMember]
        private List<double> attrMax;

        [DataMember]
        public bool IsMultiGridLayer;

        [DataMember]
        public double MinA;

        [DataMember]
        public double MaxA;

        [DataMember]
        public List<ScaleInflectionNet> scaleInflections;

        /// <summary>
        /// An id of -1 and a null path mark a directory that has not been filled in. All lists
        /// start empty.
        /// </summary>
        public MapDirectoryNet()
        {
            MapDirectoryId = -1;
            FilePath = null;
            PrimaryTheme = string.Empty;
            MinZAttr = 0d;
            MaxZAttr = 0d;
            MinA = 0d;
            MaxA = 0d;
            IsMultiGridLayer = false;
            MapDirectoryType = SystemNet.ObjectsNetEnum.AllObjects;
            scaleInflections = new List<ScaleInflectionNet>();
            attrMin = new List<double>();
            attrMax = new List<double>();
        }

        /// <summary>
        /// Compares the Z bounds with exact floating-point equality, so 1.0 and 1.0000001 count as
        /// different.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsZAttrEqual()
        {
            int num;
            if (MinZAttr == MaxZAttr)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            return num != 0;
        }

        /// <summary>
        /// Uses the same exact comparison for MinA and MaxA.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsAAttrEqual()
        {
            int num;
            if (MinA == MaxA)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            return num != 0;
        }

        /// <summary>
        /// Writes through both pointers only when index is valid for both lists; otherwise it
        /// leaves them untouched and returns false. After AddMinMax(0, 5) and AddMinMax(2, 9),
        /// index 1 yields 2 and 9, while index 2 or -1 returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetMinMax(int index, double* min, double* max)
        {
            bool found = false;
            if (index >= 0 && index < attrMin.Count && index < attrMax.Count)
            {
                *min = attrMin[index];
                *max = attrMax[index];
                found = true;
            }
            return found;
        }
        
        /// <summary>
        /// Appends one pair, whose index is the previous count, so the first call fills index 0.
        /// </summary>
        public void AddMinMax(double min, double max)
        {
            attrMin.Add(min);
            attrMax.Add(max);
        }
    }

    /// <summary>
    /// Base class of the inflection kinds. The KnownType list lets the data contract serializer
    /// accept these subclasses wherever an InflectionNet is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof (QualitativeInflectionNet))]
    [KnownType(typeof (ThemeClassificationInflectionNet))]
    [KnownType(typeof (IncrementalInflectionNet))]
    [KnownType(typeof (InflectionInt64Net))]
    [KnownType(typeof (ClassifierNet))]
    public class InflectionNet
    {
        /// <summary>
        /// Start and end of the value range a style applies to. Subclasses that describe a single
        /// value or a code either leave both at zero or set both to that value.
        /// </summary>
        [DataMember]
        public double InflectionStart;

        [DataMember]
        public double InflectionEnd;

        /// <summary>
        /// Index into the theme's style list. The base parameterless constructor puts -2 here, and
        /// several subclass parameterless constructors put -1.
        /// </summary>
        [DataMember]
        public int StyleIndex;

        /// <summary>
        /// A negative roundCoefficient keeps the values as given. Otherwise both ends are rounded
        /// to that many decimals with Math.Round, so 1.23456 with 2 becomes 1.23.
        /// </summary>
        public InflectionNet(double inflectionStart, double inflectionEnd, int styleIndex, int roundCoefficient)
        {
            if (roundCoefficient < 0)
            {
                InflectionStart = inflectionStart;
                InflectionEnd = inflectionEnd;
            }
            else
            {
                InflectionStart = Math.Round(inflectionStart, roundCoefficient);
                InflectionEnd = Math.Round(inflectionEnd, roundCoefficient);
            }
            StyleIndex = styleIndex;
        }

        /// <summary>
        /// Stores the range without rounding.
        /// </summary>
        public InflectionNet(double inflectionStart, double inflectionEnd, int styleIndex)
        {
            InflectionStart = inflectionStart;
            InflectionEnd = inflectionEnd;
            StyleIndex = styleIndex;
        }

        public InflectionNet()
        {
            InflectionStart = 0d;
            InflectionStart = 0d;
            StyleIndex = -2;
        }
    }

    /// <summary>
    /// Inflection keyed by a 64-bit date value instead of a range. The base range is set to zero.
    /// </summary>
    [DataContract]
    public class InflectionInt64Net : InflectionNet
    {
        [DataMember]
        public long Date;

        public InflectionInt64Net(long inflectionDate, int styleIndex)
            : base(0d, 0d, styleIndex)
        {
            Date = inflectionDate;
            StyleIndex = styleIndex;
        }

        /// <summary>
        /// The base parameterless constructor runs first and sets -2, which this constructor
        /// replaces with -1.
        /// </summary>
        public InflectionInt64Net()
        {
            Date = 0L;
            StyleIndex = -1;
        }
    }

    /// <summary>
    /// Inflection for one qualitative value held in Data, which can be of any type, with its own
    /// visibility flag. The range fields stay zero.
    /// </summary>
    [DataContract]
    public class QualitativeInflectionNet : InflectionNet
    {
        [DataMember]
        public bool IsVisible;

        /// <summary>
        /// Declared as object, so with the data contract serializer its runtime type must be one
        /// the serializer knows.
        /// </summary>
        [DataMember]
        public object Data;

        public QualitativeInflectionNet(object data, int styleIndex, [MarshalAs(UnmanagedType.U1)] bool isVisible)
            : base(0d, 0d, styleIndex)
        {
            Data = data;
            StyleIndex = styleIndex;
            IsVisible = isVisible;
        }

        public QualitativeInflectionNet()
        {
            // The default Data is a plain new object rather than null.
            Data = new object();
            StyleIndex = -1;
            IsVisible = false;
        }
    }

    /// <summary>
    /// One classification class: a single value stored as both ends of the range, plus the class's
    /// name, visibility, transparency and color.
    /// </summary>
    [DataContract]
    public class ClassifierNet : InflectionNet
    {
        [DataMember]
        public string ClassName;

        [DataMember]
        public byte ClassTransparency;

        [DataMember]
        public bool ClassVsibility;

        [DataMember]
        public Color ClassColor;

        /// <summary>
        /// classValue goes to both InflectionStart and InflectionEnd, so a class value of 4 gives
        /// the range 4 to 4.
        /// </summary>
        public ClassifierNet(double classValue, string className, int styleIndex,
                             [MarshalAs(UnmanagedType.U1)] bool classVisibilty, byte classTransparency, Color classColor)
            : base(classValue, classValue, styleIndex)
        {
            ClassName = className;
            ClassVsibility = classVisibilty;
            ClassTransparency = classTransparency;
            ClassColor = classColor;
        }

        /// <summary>
        /// Leaves every field at its default, with StyleIndex set to -2 by the base constructor.
        /// </summary>
        public ClassifierNet()
        {
        }
    }

    /// <summary>
    /// Range inflection with two colors, label text, visibility and transparency. Only
    /// MaxValueColor can be changed after construction.
    /// </summary>
    [DataContract]
    public class IncrementalInflectionNet : InflectionNet
    {
        [DataMember]
        protected Color minValueColor;    
        
        [DataMember]
        protected Color maxValueColor;

        [DataMember]
        protected bool InflectionVisibility;

        [DataMember]
        protected byte InflectionTransparency;

        [DataMember]
        public string Text;
        
        public Color MaxValueColor
        {
            get
            {
                return maxValueColor;
            }
            set { maxValueColor = value; }
        }

        public Color MinValueColor
        {
            get
            {
                return minValueColor;
            }
        }

        public bool Visibility
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return InflectionVisibility;
            }
        }

        public byte Transparency
        {
            get
            {
                return InflectionTransparency;
            }
        }

        /// <summary>
        /// The style index is always 0 and the minimum color is always black; only the maximum
        /// color comes from the caller. A range of 0 to 10 with red keeps black as MinValueColor
        /// and red as MaxValueColor.
        /// </summary>
        public IncrementalInflectionNet(double valueMin, double valueMax, string text, Color maxColor,
                                        [MarshalAs(UnmanagedType.U1)] bool inflectionVisibility,
                                        byte inflectionTransparency)
            : base(valueMin, valueMax, 0)
        {
            Text = text;
            Color color = Color.Black;
            minValueColor = color;
            maxValueColor = maxColor;
            InflectionVisibility = inflectionVisibility;
            InflectionTransparency = inflectionTransparency;
        }

        /// <summary>
        /// The default is the range 0 to 1, running from black to white, with visibility false,
        /// transparency 0, and StyleIndex -2 from the base constructor.
        /// </summary>
        public IncrementalInflectionNet()
        {
            InflectionStart = 0d;
            InflectionEnd = 1d;
            Color color;
            Color color1 = Color.Black;
            minValueColor = color1;
            color = Color.White;
            maxValueColor = color;
            Text = string.Empty;
        }
    }

    /// <summary>
    /// Inflection identified by a byte class code and a description. The range fields stay zero
    /// because both constructors use the parameterless base constructor.
    /// </summary>
    [DataContract]
    public class ThemeClassificationInflectionNet : InflectionNet
    {
        [DataMember]
        protected byte classCode;

        [DataMember]
        protected string classDescription;

        public byte ClassCode
        {
            get
            {
                return this.classCode;
            }
            set { classCode = value; }
        }
        
        public string ClassDescription
        {
            get
            {
                return classDescription;
            }
            set { classDescription = value; }
        }
        
        public ThemeClassificationInflectionNet(byte classCode, string classDescription, int styleIndex)
        {
            this.classCode = classCode;
            this.classDescription = classDescription;
            StyleIndex = styleIndex;
        }
        
        public ThemeClassificationInflectionNet()
        {
            // Defaults are code 255 (the largest byte value), an empty description, and StyleIndex
            // -1.
            classCode = 255;
            classDescription = string.Empty;
            StyleIndex = -1;
        }
    }

    /// <summary>
    /// Reads unique values out of native memory through UniqueValues. ThematicFieldType is the only
    /// part the data contract serializes.
    /// </summary>
    [DataContract]
    public class SemanticManager
    {
        [DataMember]
        public SystemNet.TypesEnum ThematicFieldType;

        /// <summary>
        /// Not a data member, so it is lost on serialization and is null after construction. The
        /// getters treat it as an array of pointers, each pointing to one value.
        /// </summary>
        public unsafe CppStd.ac* UniqueValues;

        public unsafe SemanticManager()
        {
            ThematicFieldType = SystemNet.TypesEnum.TUnknown;
            UniqueValues = null;
        }

        /// <summary>
        /// Reads pointer number index from the array, then reads one byte at that address. The
        /// caller must keep index inside the native array and choose the getter whose width matches
        /// the stored value.
        /// </summary>
        public unsafe byte GetValueByte(int index)
        {
            byte value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(byte*) voidPointer;
            return value;
        }

        public unsafe short GetValueShort(int index)
        {
            short value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(short*) voidPointer;
            return value;
        }

        /// <summary>
        /// Reads four bytes at the element's address as a 32-bit int.
        /// </summary>
        public unsafe int GetValueLong(int index)
        {
            int value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(int*) voidPointer;
            return value;
        }

        /// <summary>
        /// Reads eight bytes at the element's address as a 64-bit long.
        /// </summary>
        public unsafe long GetValueLongLong(int index)
        {
            long value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(long*) voidPointer;
            return value;
        }

        /// <summary>
        /// Reads a signed 64-bit value and reinterprets its bits as a ulong, so -1 comes back as
        /// 18446744073709551615.
        /// </summary>
        public unsafe ulong GetValueDateTime(int index)
        {
            ulong value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = (ulong) (*(long*) voidPointer);
            return value;
        }

        /// <summary>
        /// Reads four bytes as a float, whereas GetValueDouble reads eight bytes as a double.
        /// </summary>
        public unsafe float GetValueFloat(int index)
        {
            float value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(float*) voidPointer;
            return value;
        }

        public unsafe double GetValueDouble(int index)
        {
            double value;
            void* voidPointer = ((void**) UniqueValues)[index];
            value = *(double*) voidPointer;
            return value;
        }
    }

    [DataContract]
    [KnownType(typeof (Composite3DGridThemeNet))]
    [KnownType(typeof (AttributeGridThemeNet))]
    [KnownType(typeof (GradientThemeNet))]
    [KnownType(typeof (AnimationNet3DThemeNet))]
    [KnownType(typeof (Graph3DGradientThemeNet))]
    [KnownType(typeof (Graph3DQualitativeThemeNet))]
    [KnownType(typeof (Graph3DQualitativeDLThemeNet))]
    [KnownType(typeof (LineBaseThemeNet))]
    [KnownType(typeof (PointBaseThemeNet))]
    [KnownType(typeof (AttributeMultiGridThemeNet))]
    [KnownType(typeof (UniversalQualitativeThemeNet))]
    [KnownType(typeof (Graph3DQualitativeTFThemeNet))]
    [KnownType(typeof (PerforationNet3DThemeNet))]
    [KnownType(typeof (PointLASClassificationThemeNet))]
    [KnownType(typeof (PointLASClassificationThemeNet))]
    [KnownType(typeof (TransparentComposite3DGridThemeNet))]
    [KnownType(typeof (TransparentSemanticThemeNet))]
    [KnownType(typeof (ColorCycleGradientThemeNet))]
    [KnownType(typeof (TransparentGridThemeNet))]
    [KnownType(typeof (CutoffGridThemeNet))]
    [KnownType(typeof (SemanticGridThemeNet))]
    [KnownType(typeof (Graph3DMultiThemeNet))]
    public partial class ThemeNet
    {
        /// <summary>
        /// The native theme this object wraps. It is not serialized, is read directly by
        /// ColorCycleGradientThemeNet, and is set to null by NullifyThemeUnmanaged.
        /// </summary>
        protected unsafe Theme* themeUnmanaged;

        [DataMember]
        public int ThemeType;

        [DataMember]
        public string ThemeFileUrl;

        [DataMember]
        public string ThemeName;

        [DataMember]
        public int MapDirectoryId;

        [DataMember]
        public int ThematicField;

        [DataMember]
        public List<InflectionNet> ThemeInflections;

        /// <summary>
        /// Managed copies built from Styles by TranslateToNet. These copies, rather than the raw
        /// addresses, are what serialization carries.
        /// </summary>
        [DataMember]
        public List<BaseStyleNet> StylesNet;

        /// <summary>
        /// Raw native style addresses, not serialized. An entry of zero means no style.
        /// </summary>
        public List<IntPtr> Styles;

        /// <summary>
        /// Rebuilds StylesNet from Styles, skipping zero addresses, so StylesNet can be shorter
        /// than Styles and its indices need not match. With Styles of [a, 0, b], StylesNet gets
        /// copies of a and b at positions 0 and 1. When Styles is null, StylesNet is left
        /// unchanged.
        /// </summary>
        public virtual void TranslateToNet()
        {
            if (!(null == Styles))
            {
                var i = 0;
                IntPtr hGlobal = IntPtr.Zero;
                if (null == StylesNet)
                {
                    StylesNet = new List<BaseStyleNet>();
                }
                else
                {
                    // An existing list is cleared and reused rather than replaced, so code holding
                    // a reference to it sees the new content.
                    StylesNet.Clear();
                }
                for (i = 0; i < Styles.Count; i++)
                {
                    hGlobal = Styles[i];
                    if (!(hGlobal == IntPtr.Zero))
                    {
                        StylesNet.Add(BaseStyleNet.GetBaseStyleNet(hGlobal));
                    }
                }
            }
        }

        public unsafe Theme* GetThemeUnmanaged()
        {
            return themeUnmanaged;
        }

        /// <summary>
        /// Detaches the theme from native memory: the theme pointer becomes null and every Styles
        /// address becomes zero, while the list keeps its length. A later TranslateToNet then
        /// produces an empty StylesNet. Styles must not be null when this is called.
        /// </summary>
        public unsafe void NullifyThemeUnmanaged()
        {
            themeUnmanaged = null;
            for (int i = 0; i < Styles.Count; i++)
            {
                Styles[i] = IntPtr.Zero;
            }
        }
    }
    
    /// <summary>
    /// Point theme wrapper that passes its pointer to the ThemeNet constructor as a Theme.
    /// </summary>
    [DataContract]
    public class PointBaseThemeNet : ThemeNet
    {
        public unsafe PointBaseThemeNet(BasePointTheme* basePointTheme)
            : base((Theme*) basePointTheme)
        {
        }
    }

    /// <summary>
    /// Line theme passed down through the point theme constructor, which passes it on as a Theme.
    /// </summary>
    [DataContract]
    public class LineBaseThemeNet : PointBaseThemeNet
    {
        public unsafe LineBaseThemeNet(BaseLineTheme* baseLineTheme)
            : base((BasePointTheme*) baseLineTheme)
        {
        }
    }

    [DataContract]
    public partial class AttributeGridThemeNet : ThemeNet
    {
        /// <summary>
        /// Address of a replacement grid style, where zero means none. GetGridStyle prefers it over
        /// the first entry of Styles.
        /// </summary>
        protected nint newGridStyle;

        [DataMember]
        public BaseStyleNet GridStyleNet;

        [DataMember]
        public BaseStyleNet NewGridStyleNet;

        [DataMember]
        public List<Color> ColorsInflections;

        /// <summary>
        /// Starts with no replacement style and no managed grid style copies.
        /// </summary>
        public AttributeGridThemeNet()
        {
            newGridStyle = IntPtr.Zero;
            NewGridStyleNet = null;
            GridStyleNet = null;
            ColorsInflections = new List<Color>();
        }

        /// <summary>
        /// Wraps a native grid theme; the replacement style starts empty as in the managed
        /// constructor.
        /// </summary>
        public unsafe AttributeGridThemeNet(AttributeGridTheme* attributeGridTheme)
            : base((Theme*) attributeGridTheme)
        {
            newGridStyle = IntPtr.Zero;
            NewGridStyleNet = null;
            GridStyleNet = null;
            ColorsInflections = new List<Color>();
        }

        public override void ReLoadThemeStyles()
        {
        }

        /// <summary>
        /// Picks the grid style address: newGridStyle when it is set, otherwise Styles[0],
        /// otherwise zero for an empty list. Styles must not be null.
        /// </summary>
        public nint GetGridStyle()
        {
            nint iNT;
            IntPtr hGlobal;
            IntPtr zero = IntPtr.Zero;
            if (newGridStyle != zero)
            {
                hGlobal = newGridStyle;
                iNT = hGlobal;
            }
            else if (Styles.Count == 0)
            {
                iNT = IntPtr.Zero;
            }
            else
            {
                hGlobal = Styles[0];
                iNT = hGlobal;
            }
            return iNT;
        }

        /// <summary>
        /// After the base rebuild, NewGridStyleNet is refreshed only when newGridStyle is set. When
        /// newGridStyle is zero, NewGridStyleNet keeps its previous value.
        /// </summary>
        public override void TranslateToNet()
        {
            base.TranslateToNet();
            IntPtr zeroPointer = new System.IntPtr(0);
            if (zeroPointer != newGridStyle)
            {
                NewGridStyleNet = BaseStyleNet.GetBaseStyleNet(newGridStyle);
            }
        }
    }

    /// <summary>
    /// Gradient theme whose native colors can be changed directly: it reads and writes the color
    /// cycle count and interpolates brush colors between two styles.
    /// </summary>
    [DataContract]
    public class ColorCycleGradientThemeNet : ThemeNet
    {
        private SymbolBNet workingStyle;

        /// <summary>
        /// Public here, unlike the protected field in AttributeGridThemeNet, and read the same way
        /// by GetGridStyle and TranslateToNet.
        /// </summary>
        public nint newGridStyle;

        [DataMember]
        public BaseStyleNet GridStyleNet;

        [DataMember]
        public BaseStyleNet NewGridStyleNet;

        [DataMember]
        public List<Color> ColorsInflections;

        /// <summary>
        /// Same refresh as in AttributeGridThemeNet: StylesNet is rebuilt, and NewGridStyleNet is
        /// replaced only when newGridStyle is set.
        /// </summary>
        public override void TranslateToNet()
        {
            base.TranslateToNet();
            var zeroPPointer = new System.IntPtr(0);
            if (zeroPPointer != newGridStyle)
            {
                NewGridStyleNet = BaseStyleNet.GetBaseStyleNet(newGridStyle);
            }
        }

        public ColorCycleGradientThemeNet()
        {
            workingStyle = new SymbolBNet();
            newGridStyle = IntPtr.Zero;
            NewGridStyleNet = null;
            GridStyleNet = null;
            ColorsInflections = new List<Color>();
        }

        /// <summary>
        /// Reads the cycle count from the wrapped native theme, which must be a
        /// ColorCycleGradientTheme and must not be null.
        /// </summary>
        public unsafe int GetColorCycles()
        {
            return ((ColorCycleGradientTheme*) themeUnmanaged)->ColorCycles;
        }

        /// <summary>
        /// Writes the count straight into native memory. StylesNet and the other managed copies are
        /// not updated.
        /// </summary>
        public unsafe void SetColorCycles(int value)
        {
            ((ColorCycleGradientTheme*) themeUnmanaged)->ColorCycles = value;
        }

        /// <summary>
        /// Sets the target brush color by linear interpolation of red, green and blue between the
        /// brushes at minStyleInd and maxStyleInd, weighted by where value lies between minValue
        /// and maxValue. All three indices must address Styles entries that point to ACBrush data.
        /// </summary>
        public unsafe void InterpolateStyleColor(int targetStyleInd, int minStyleInd, int maxStyleInd, double value,
                                                 double minValue, double maxValue)
        {
            ACBrush* minStyle;
            double absDiffValue;
            ACBrush* maxStyle;
            byte redComponent;
            byte greenComponent;
            byte blueComponent;
            ACBrush* targetStyle;
            byte trComponent;
            byte targetRedComponent;
            var zero = 0;
            var styleAdress = Styles[targetStyleInd];
            targetStyle = (ACBrush*) (void*) styleAdress;
            var styleAdress1 = Styles[maxStyleInd];
            maxStyle = (ACBrush*) (void*) styleAdress1;
            var styleAdress2 = Styles[minStyleInd];
            minStyle = (ACBrush*) (void*) styleAdress2;
            absDiffValue = Math.Abs(maxValue - minValue);
            redComponent = 0;
            greenComponent = 0;
            blueComponent = 0;
            targetRedComponent = 0;
            trComponent = 0;
            // The weight is (value - minValue) divided by the absolute span, so a value of 5 in
            // the range 0 to 10 gives 0.5.
            absDiffValue = (value - minValue) / absDiffValue;
            // Each channel adds the truncated, scaled difference to the minimum, with byte
            // wraparound. Red from 0 to 200 at weight 0.5 gives 0 + 100 = 100. Red from 200 to 0
            // at weight 0.5 gives a difference of -100, which masks to 156, and 200 + 156 = 356
            // wraps to 100.
            redComponent = (byte) ((byte) (minStyle->m_color & 255) + ((uint) (int) (((byte) (maxStyle->m_color & 255) - (byte) (minStyle->m_color & 255)) * absDiffValue) & 255));
            // Green is bits 8 to 15 of the color, taken from the low 16 bits before the shift.
            greenComponent = (byte) ((byte) ((ushort) minStyle->m_color >> 8 & 255) + ((uint) (int) (((byte) ((ushort) maxStyle->m_color >> 8 & 255) - (byte) ((ushort) minStyle->m_color >> 8 & 255)) * absDiffValue) & 255));
            // Blue is bits 16 to 23 of the color.
            blueComponent = (byte) ((byte) (minStyle->m_color >> 16 & 255) + ((uint) (int) (((byte) (maxStyle->m_color >> 16 & 255) - (byte) (minStyle->m_color >> 16 & 255)) * absDiffValue) & 255));
            // Packs red into the low byte, green into the next byte and blue into the third. The
            // top byte of the target color ends up zero, whatever it held before.
            targetStyle->m_color = (uint) (redComponent | greenComponent << 8 | blueComponent << 16);
        }

        public override void ReLoadThemeStyles()
        {
        }

        /// <summary>
        /// Same selection as AttributeGridThemeNet.GetGridStyle: the replacement style, otherwise
        /// the first style, otherwise zero.
        /// </summary>
        public nint GetGridStyle()
        {
            nint iNT;
            IntPtr hGlobal;
            IntPtr zero = IntPtr.Zero;
            if (newGridStyle != zero)
            {
                hGlobal = newGridStyle;
                iNT = hGlobal;
            }
            else if (Styles.Count == 0)
            {
                iNT = IntPtr.Zero;
            }
            else
            {
                hGlobal = Styles[0];
                iNT = hGlobal;
            }
            return iNT;
        }
    }

    /// <summary>
    /// Cutoff grid theme handled as an attribute grid theme, passing its pointer down unchanged.
    /// </summary>
    [DataContract]
    public class CutoffGridThemeNet : AttributeGridThemeNet
    {
        public unsafe CutoffGridThemeNet(CutoffGridTheme* cutoffGridTheme)
            : base((AttributeGridTheme*) cutoffGridTheme)
        {
        }
    }

    /// <summary>
    /// Transparent grid theme handled as an attribute grid theme, passing its pointer down
    /// unchanged.
    /// </summary>
    [DataContract]
    public class TransparentGridThemeNet : AttributeGridThemeNet
    {
        public unsafe TransparentGridThemeNet(TransparentGridTheme* transparentGridThemeNet)
            : base((AttributeGridTheme*) transparentGridThemeNet)
        {
        }
    }

    /// <summary>
    /// Transparent semantic theme wrapped as a SemanticGridThemeNet through a pointer cast.
    /// </summary>
    [DataContract]
    public class TransparentSemanticThemeNet : SemanticGridThemeNet
    {
        public unsafe TransparentSemanticThemeNet(TransparentSemanticGridTheme* transparentSemanticTheme)
            : base((SemanticGridTheme*) transparentSemanticTheme)
        {
        }
    }
}
