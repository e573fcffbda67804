// Opaque native types of the lost native half that the importer and Module1 use and no file declares.
// Each is a value type of the size its callers imply; where nothing implies one, the smallest that the uses allow.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

internal enum __enative_startup_state { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _WIN32_FIND_DATAA { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeBx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeCz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeGf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeHi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeLj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeLn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeLs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeLw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeMc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeMg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeNg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeNo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AssignBridgeOc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct C3dPoint { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CdBASE { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CdBASEFDesc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDPoint { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDWordArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFile { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CImportLiDARCoreApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CPtrArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CStdioFile { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CUIntArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PostRawDllMain { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagDPOINT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wi { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ad { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct br { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CComBSTR { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CComVariant { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFileTimeSpan { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CTime { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jx { }
}

namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpPath { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpStringFormat { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GraphicsPath { }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFileW { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDescription { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDescriptionList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAArray { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MultiPointZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MultiPointZA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Object2D { }
}

namespace PriveRo.Syvotro.Core.GISCore.ParserExpression
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseTree { }
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeBitsetStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDictionaryStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeFloatStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeIntegerStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeOriginalStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributePrincipalValueStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseDataPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseDataPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseMapDirectory { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseSpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FragmentationParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LZMAPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LZMAPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LzoPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LzoPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NullDataPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NullDataPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XYDoubleStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XYFloatStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XYIntegerStorageParameters { }
}

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlocksBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Histogram { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointLAS2PointZAttrParameters { }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad_weak_ptr { }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct shared_count { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct weak_count { }
}

namespace boost.exception_detail
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kl { }
}

namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LanguageSupport { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Progress
    {
        internal enum State { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThisModule { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Aux_cont { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Container_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Fac_node { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Iterator_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ae { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct af { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ah { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ai { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct am { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct de { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct di { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ds { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ea { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ec { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ed { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ee { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ei { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ej { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ek { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ne { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct os { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ow { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }
}

namespace std.locale
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct facet { }
}
