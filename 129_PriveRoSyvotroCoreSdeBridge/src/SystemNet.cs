/*
 * Gathers the enum codes and static helpers that managed callers of the bridge use to exchange
 * spatial data kinds and values with native code. The classification and size-forecast methods
 * cast an enum to int and forward it to a Module1 entry, so the numeric values here must match
 * what those entries expect. GetValue and SetValue read and write one typed value at a raw address
 * plus a byte offset, and every type SetValue accepts is read back by GetValue with the same
 * width. The bitmap helpers move images between System.Drawing and native Gdiplus bitmaps through
 * a temporary GDI handle, and ReleaseUnmanagedBitmap frees what ConvertBitmapToUnmanaged returns.
 */
namespace PriveRo.Syvotro.Core.SdeBridge
{
    using System;
    using System.CodeDom;
    using System.Diagnostics;

    using PriveRo.Syvotro.Common;
    using System.Drawing;

    public class SystemNet
    {
        private static TraceSource syvotroTraceSource; // Для трассировки работы .Net оболочки SYVOTRO
        public static TraceSource SYVOTROTraceSource
        {
            get { return syvotroTraceSource; }
        }

        public enum IndexType
        {
            ITNon = 0,
            ITSemantic = 1,
            ITSpatial = 2,
            ITTopology = 3
        }

        public enum SortDirection
        {
            SD_DESC = -1,
            SD_NON = 0,
            SD_ASC = 1
        }

        public enum Normal
        {
            Normal_Non = 0,
            Normal_X = 1,
            Normal_Y = 2,
            Normal_Z = 3
        }

        public enum SpatialAPIType
        {
            ST_Unknown = 0,
            ST_SYVOTRO = 1,
            ST_SYVOTRO_Composite = 2,
            ST_Connection = 3
        }

        /// <summary>
        /// Derived kinds add low bits to a base kind. SDRasterSemantic is 262144 + 256 and
        /// SDRasterAttribute is 262144 + 512, both over SDRaster, and SDMultiGrid is 536870912 +
        /// 262144. SDBorehole is written as int.MinValue because only the top bit is set and the
        /// enum is a signed int.
        /// </summary>
        public enum SpatialDataEnum
        {
            SDNull = 0,
            SDFeature = 65536,
            SDCover = 131072,
            SDNet3D = 131584,
            SDTIN = 16777216,
            SDShell = 33554432,
            SDGraph3D = 67108864,
            SDMine = 268435456,
            SDUCSO = 1073741824,
            SDBorehole = -2147483648,
            SDUnmapped = 1048576,
            SDRaster = 262144,
            SDRasterSemantic = 262400,
            SDRasterAttribute = 262656,
            SDMultiGrid = 537133056,
            SDRasterImage = 263168,
            SDRaster3D = 524288,
            SDRaster3DSemantic = 524544,
            SDRaster3DAttribute = 524800,
            SDRaster3DStructure = 526336
        }

        public enum ObjectsNetEnum
        {
            NullObject = 0,
            /// <summary>
            /// -1 has every bit set.
            /// </summary>
            AllObjects = -1,
            /// <summary>
            /// Base kinds reuse the SpatialDataEnum values: Feature and SDFeature are both 65536,
            /// and Covering and SDCover are both 131072. A cast between the enums keeps these names
            /// lined up, while derived kinds such as Point (65538) have no SpatialDataEnum member.
            /// </summary>
            Feature = 65536,
            Covering = 131072,
            TIN = 16777216,
            /// <summary>
            /// Facet, Edge and Junction are TIN plus 3, 2 and 1.
            /// </summary>
            Facet = 16777219,
            Edge = 16777218,
            Junction = 16777217,
            Graph3D = 67108864,
            GNode3D = 67108881,
            GArc3D = 67108882,
            Shell = 33554432,
            Facet3D = 33554451,
            Edge3D = 33554450,
            Junction3D = 33554449,
            Mine = 268435456,
            UCSO = 1073741824,
            Borehole = -2147483648,
            Unmapped = 1048576,
            Raster = 262144,
            Semantic = 262400,
            Attribute = 262656,
            MultiGrid = 537133056,
            /// <summary>
            /// Same value as Raster (262144), so Enum.ToString and Enum.GetName on that value may
            /// give either name; compare values, not names.
            /// </summary>
            RegularNet = 262144,
            AttributeByte = 262657,
            AttributeWord = 262658,
            AttributeFloat = 262659,
            AttributeDouble = 262660,
            AttributeShInt = 262661,
            AttributeSgChar = 262662,
            SemanticByte = 262401,
            SemanticWord = 262402,
            Image = 263168,
            ImageRGBA = 263169,
            ImageGrayScale = 263170,
            FeatureLayer = 3,
            Region = 65571,
            PointZL = 65537,
            Point = 65538,
            Polygon = 131075,
            Net3D = 131587,
            Node3DSet = 135683,
            Arc3D = 131090,
            Node3D = 131089,
            Cover = 132097,
            Net = 131585,
            NodeSet = 131329,
            Node = 131073,
            Arc = 131074,
            PartObject = 0x00000002,
            Vertex = 0x00000001,
            Raster3DStr = 526336,
            Raster3DAttribute = 524800,
            Raster3DSemantic = 524544,
            Raster3D = 524288,
            Raster3DSemByte = 524545,
            Raster3DAttrFloat = 524803,
            PolyLineZ = 65586,
            MultiPointZ = 65553,
            PolyLine = 65570,
            Line = 65618,
            RegionZL = 65555,
            LineZ = 65554,
            PointZ = 65539,
            PointZA = 65540,
            UCSORGBA = 1073742849,
            UCSOGrayScale = 1073742850,
            UCSOAttrFloat = 1073742339,
            UCSOSemByte = 1073742081,
            PolyLineZA = 65602,
            PointZStruct = 69632,
            PointLAS = 69633,
            PointZAttr = 73728,
            MultiPointZA = 65569,
            MultiPoint = 65585,
            Fence = 1073741825,
            /// <summary>
            /// Kinds that the generalization and thematic-mapping switches name and this list
            /// lacked. Their native codes are not known, so they take the next free values and match
            /// no native code.
            /// </summary>
            Point2,
            /// <summary>
            /// Counting up from Fence (1073741825), Point2 is 1073741826 and this one 1073741827,
            /// up to ObjectAttr at 1073741836; none of them equals an earlier member.
            /// </summary>
            PointZ2,
            PointZA2,
            PointM2,
            PointPart,
            PointVAttr,
            PointVLAttr,
            PointVALAttr,
            PolyLineZL,
            PolyLineZLA,
            ObjectAttr
        }

        /// <summary>
        /// The named values other than SF_Full are single bits and can be ORed together. SF_Full is
        /// -1 with every bit set, so a test such as (value &amp; SF_Change) != 0 passes for it.
        /// </summary>
        public enum SpatialAPIFunctionality
        {
            SF_Non = 0,
            SF_Full = -1,
            SF_MapView = 1,
            SF_Browser = 2,
            SF_InfoTool = 4,
            SF_Change = 8,
            SF_EditingData = 16
        }

        public enum MaskingType
        {
            MT_Non = 0,
            MT_Masked = 1,
            MT_NotMasked = 2
        }

        /// <summary>
        /// The 2D shapes share bit 256 and the 3D ones bit 512, with 1, 2 and 16 added for circle
        /// or sphere, square or cube, and region or cover. Shape_All is -1, so it has every bit
        /// set.
        /// </summary>
        public enum Shape
        {
            Shape_Undefined = 0,
            Shape_Circle = 257,
            Shape_Square = 258,
            Shape_Region = 272,
            Shape_Sphere = 513,
            Shape_Cube = 514,
            Shape_Cover = 528,
            Shape_All = -1
        }

        /// <summary>
        /// Each member is a single bit, so groups combine by OR; Group_ID | Group_Style is 33, and
        /// because the enum has no Flags attribute, ToString prints such a value as a plain number.
        /// </summary>
        public enum GroupEnum
        {
            Group_Unknown = 0,
            Group_ID = 1,
            Group_Spatial = 2,
            Group_SpatialCoordinates = 4,
            Group_SpatialSemantic = 8,
            Group_Semantic = 16,
            Group_Style = 32
        }

        public enum TableType
        {
            TT_Non = -1,
            TT_Object = 0,
            TT_Nodes = 1,
            TT_Arcs = 2,
            TT_Polygons = 3
        }

        /// <summary>
        /// The result of mab is cast straight back to SpatialDataEnum with no check that it names a
        /// declared member.
        /// </summary>
        public static SpatialDataEnum SpatialDataType(ObjectsNetEnum type)
        {
            return (SpatialDataEnum)Module1.mab((int)type);
        }
        
        public static bool IsCompositeObject(SpatialDataEnum type)
        {
            return Module1.maa((int)type);
        }

        /// <summary>
        /// The SpatialDataEnum and ObjectsNetEnum overloads pass their int to different Module1
        /// entries (lzy and lzz here), so choose the overload by the enum the value came from
        /// rather than casting across.
        /// </summary>
        public static bool IsObject2D(SpatialDataEnum type)
        {
            return Module1.lzy((int)type);
        }

        public static bool IsObject2D(ObjectsNetEnum type)
        {
            return Module1.lzz((int)type);
        }

        public static bool IsObject3D(SpatialDataEnum type)
        {
            return Module1.lzw((int)type);
        }

        public static bool IsObject3D(ObjectsNetEnum type)
        {
            return Module1.lzx((int)type);
        }

        public static bool IsFeatureObject(SpatialDataEnum type)
        {
            return Module1.lzu((int)type);
        }

        public static bool IsFeatureObject(ObjectsNetEnum type)
        {
            return Module1.lzv((int)type);
        }

        public static bool IsGridObject(SpatialDataEnum type)
        {
            return Module1.lzs((int)type);
        }

        public static bool IsGridObject(ObjectsNetEnum type)
        {
            return Module1.lzt((int)type);
        }

        public static bool IsRasterObject(SpatialDataEnum type)
        {
            return Module1.lzq((int)type);
        }

        public static bool IsRasterObject(ObjectsNetEnum type)
        {
            return Module1.lzr((int)type);
        }

        public static bool IsRaster3DObject(SpatialDataEnum type)
        {
            return Module1.lzo((int)type);
        }

        public static bool IsRaster3DObject(ObjectsNetEnum type)
        {
            return Module1.lzp((int)type);
        }

        public static bool IsPointObject(SpatialDataEnum type)
        {
            return Module1.lzn((int)type);
        }

        /// <summary>
        /// Exists only for ObjectsNetEnum, just as IsPointObject exists only for SpatialDataEnum.
        /// </summary>
        public static bool IsPointZStructure(ObjectsNetEnum type)
        {
            return Module1.lzm((int)type);
        }

        /// <summary>
        /// Returns the underlying int of mode unchanged; no mapping is applied.
        /// </summary>
        public static int ULicenseMode(LicenseType mode)
        {
            return (int)mode;
        }

        /// <summary>
        /// Codes are not in size order: TLong (2) is read as 4 bytes and TShort (3) as 2 bytes, so
        /// go by member name, not by comparing codes.
        /// </summary>
        public enum TypesEnum
        {
            TUnknown = 0,
            TByte = 1,
            TShort = 3,
            TLong = 2,
            TFloat = 6,
            TDouble = 4,
            TLongLong = 7,
            TString = 5,
            TBoolean = 8,
            TDateTime = 9,
            TArray = 10,
            TBitmap = 11
        }

        public enum BoreholeTableKind
        {
            BTK_Null = -1,
            BTK_Geometry = 0,
            BTK_Perforations = 1,
            BTK_Attributes = 2,
            BTK_Measurements = 3,
            BTK_RegularAttribute = 4,
            BTK_IrregularAttribute = 5,
            BTK_RangeAttribute = 6,
            BTK_TimeBasedRegularAttribute = 7,
            BTK_TimeBasedIrregularAttribute = 8,
            BTK_StrataDescriptions = 9,
            BTK_StrataRanges = 10,
            BTK_StrataLevels = 11
        }

        /// <summary>
        /// This overload goes to lzh and the three-argument one to lzi, so they are separate native
        /// calls rather than one call with depth defaulted.
        /// </summary>
        public unsafe static ulong ForecastSize(ObjectsNetEnum type, uint width, uint height, uint depth)
        {
            return Module1.lzh((int)type, width, height, depth);
        }

        public unsafe static ulong ForecastSize(ObjectsNetEnum type, uint width, uint height)
        {
            return Module1.lzi((int)type, width, height);
        }

        public unsafe static object GetValue(TypesEnum type, void* value)
        {
            return GetValue(type, value, 0);
        }

        public unsafe static bool SetValue(TypesEnum type, object data, void* value)
        {
            return SetValue(type, data, value, 0);
        }

        /// <summary>
        /// Reads one value of the given type at the native address, offset bytes in. Strings are
        /// null-terminated wide strings; types with no single value (TUnknown, TArray, TBitmap)
        /// give null.
        /// </summary>
        public unsafe static object GetValue(TypesEnum type, void* value, int offset)
        {
            // The offset counts bytes and is added before the cast, so offset 4 on a TDouble read
            // starts 4 bytes in, not 4 doubles in.
            byte* p = (byte*)value + offset;
            // The boxed result is byte, short, int, float, double, long, string, bool or ulong by
            // type, so callers must unbox with the matching type, e.g. (int) for TLong, not
            // (long).
            switch (type)
            {
                case TypesEnum.TByte:
                    return *p;
                case TypesEnum.TShort:
                    return *(short*)p;
                case TypesEnum.TLong:
                    return *(int*)p;
                case TypesEnum.TFloat:
                    return *(float*)p;
                case TypesEnum.TDouble:
                    return *(double*)p;
                case TypesEnum.TLongLong:
                    return *(long*)p;
                case TypesEnum.TString:
                    // Reads UTF-16 chars up to the first null char, so the memory must hold one.
                    return new string((char*)p);
                case TypesEnum.TBoolean:
                    // Any nonzero byte counts as true.
                    return *p != 0;
                case TypesEnum.TDateTime:
                    // The 8 bytes are read as a signed long and returned as a ulong with the same
                    // bits, so a stored -1 comes back as 18446744073709551615.
                    return (ulong)(*(long*)p);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes data as a value of the given type at the native address, offset bytes in. Returns
        /// false for a null value and for types that have no fixed size, strings included.
        /// </summary>
        public unsafe static bool SetValue(TypesEnum type, object data, void* value, int offset)
        {
            if (data == null)
                return false;
            byte* p = (byte*)value + offset;
            // The Convert calls throw OverflowException when a value does not fit, e.g. 300 for
            // TByte. They round fractions to even, so 2.5 written as TLong stores 2 and 3.5 stores
            // 4.
            switch (type)
            {
                case TypesEnum.TByte:
                    *p = Convert.ToByte(data);
                    return true;
                case TypesEnum.TShort:
                    *(short*)p = Convert.ToInt16(data);
                    return true;
                case TypesEnum.TLong:
                    *(int*)p = Convert.ToInt32(data);
                    return true;
                case TypesEnum.TFloat:
                    *(float*)p = Convert.ToSingle(data);
                    return true;
                case TypesEnum.TDouble:
                    *(double*)p = Convert.ToDouble(data);
                    return true;
                case TypesEnum.TLongLong:
                    *(long*)p = Convert.ToInt64(data);
                    return true;
                // Writes a single byte of 1 or 0, the width GetValue reads for TBoolean;
                // Convert.ToBoolean throws FormatException for any string other than true or false
                // in any letter case.
                case TypesEnum.TBoolean:
                    *p = Convert.ToBoolean(data) ? (byte)1 : (byte)0;
                    return true;
                // Convert.ToUInt64 rejects negative input with OverflowException; the ulong is
                // then stored with its bits unchanged, and the TDateTime branch of GetValue
                // returns the same ulong.
                case TypesEnum.TDateTime:
                    *(long*)p = (long)Convert.ToUInt64(data);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The inverse of ConvertBitmapToUnmanaged: the native bitmap is copied through a GDI
        /// handle, which is deleted afterwards. A zero pointer gives null.
        /// </summary>
        public unsafe static System.Drawing.Bitmap ConvertBitmapToManaged(IntPtr bitmap)
        {
            // Nothing here frees the native bitmap passed in, so the caller still releases it with
            // ReleaseUnmanagedBitmap.
            if (bitmap == IntPtr.Zero) return null;
            HBITMAP__* ptrHBitmap = Module1.GetBitmapHBITMAP((Gdiplus.Bitmap*)bitmap.ToPointer());
            // Image.FromHbitmap copies the pixels into a new managed Bitmap, which is why the
            // handle can be deleted on the next line.
            System.Drawing.Bitmap result = System.Drawing.Image.FromHbitmap(new IntPtr(ptrHBitmap));
            Module1.DeleteObject((void*)ptrHBitmap);
            return result;
        }

        /// <summary>
        /// Deletes a native bitmap made by ConvertBitmapToUnmanaged; a zero pointer is ignored.
        /// </summary>
        public unsafe static void ReleaseUnmanagedBitmap(IntPtr bitmap)
        {
            if (bitmap != IntPtr.Zero)
                Module1.DisposeBitmap((Gdiplus.Bitmap*)bitmap.ToPointer());
        }

        /// <summary>
        /// The native GUID has the same 16 bytes as a managed Guid.
        /// </summary>
        internal unsafe static _GUID GuidToGUID(ref Guid guid)
        {
            // The Guid is written through a pointer to this local, so all 16 bytes are set in one
            // copy; the ref argument is only read.
            _GUID result;
            *(Guid*)&result = guid;
            return result;
        }

        public unsafe static IntPtr ConvertBitmapToUnmanaged(System.Drawing.Bitmap bmp)
        {
            // A null Bitmap gives IntPtr.Zero, which ConvertBitmapToManaged and
            // ReleaseUnmanagedBitmap both treat as no bitmap.
            if (bmp == null) return new IntPtr();
            // GetHbitmap makes a new GDI bitmap owned here; it is deleted once hxl has been called
            // on it, so only the pointer built from it leaves this method.
            IntPtr ptrHandle = bmp.GetHbitmap();
            HBITMAP__* ptrHBitmap = (HBITMAP__*)ptrHandle.ToPointer();
            IntPtr ptrBitmap = new IntPtr((void*)Module1.hxl(ptrHBitmap, 0L));
            Module1.DeleteObject((void*)ptrHBitmap);
            return ptrBitmap;
        }
    }
}
