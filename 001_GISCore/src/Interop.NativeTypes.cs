// Opaque native types of the lost native half that Module1 and the public delegate TreeObjEnum use and no file declares.
// Each is a value type of the size its callers imply; where nothing implies one, the smallest that the uses allow.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0169

[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _FILETIME { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _s__ThrowInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aas
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aat { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aau { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aaw
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct abt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACCollectionList { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACFieldDescriptionList { private long alignment; } // size: 8-byte read at offset 0 in DisposeFieldList
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACTableStructure { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aei { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aek { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aft { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aho { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aia { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aie { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aii { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ain { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aio { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct air { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ais { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aiu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aiy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aiz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aja
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajb
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aka { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct akb { private long alignment; } // size: 8-byte read at offset 0 in SetAkbNodeArray
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct akc { private long alignment; } // size: 8-byte read at offset 0 in SetAkcNode
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ako { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aks { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ala { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ale { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ali { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Allocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aly { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ama { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ame { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ami { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AngleUnitTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Arc { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ArrayHandle { private long alignment; } // size: 8-byte read at offset 0 in SetJlData
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATBox { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATBox2d4 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATBox4 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATClassifierDesc { }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct ATInflectionDesc { } // size: 4-byte read at offset 0 in IsInflectionLess
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtlStringDataAllocator { }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct AttributeDescription { } // size: 4-byte read at offset 0 in GetAttributeTypeId
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDescriptionList { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATTSID { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseShellObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseTINObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bidirectional_iterator_tag { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block16Slot09 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot25 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot30 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot50 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot61 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BrushHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BrushHandleBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFile { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CGISCoreApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CPen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CTransformNTV2 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct DataBlock { private long alignment; } // size: 8-byte read at offset 0 in SetData
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DatumTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DatumTransformationTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DerivedIteratorAux { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Dimension2D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldDescription { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GeoCoorSysTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpBitmap { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpImage { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpStringFormat { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HBRUSH__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HFONT__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HPEN__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct idXmlTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IdXmlTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IErrorInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IncrementalDesc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoLayerList { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoLayerStorage { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LinearUnitTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListIteratorCore { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListIteratorHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct locale
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct facet { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue02 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue03 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue48 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LuIteratorCore { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LuIteratorHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock11 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock16 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock63 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord01 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord02 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord03 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord04 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord05 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord06 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord07 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord08 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord09 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord10 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node3D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node3DSet { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAlpha { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAlphaAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeBravo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeBravoAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeCharlie { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeCharlieAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeDelta { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeDeltaAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeEcho { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeEchoAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeFoxtrot { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeFoxtrotAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeGolf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeGolfAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeHotel { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeHotelAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeIndia { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeIndiaAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeJuliet { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeJulietAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeKilo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeKiloAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeSet { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectArc3D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectNode3D { }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct ObjectTypeBaseStructure { } // size: 4-byte read at offset 0 in GetObjectTypeId
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectTypeTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrimeMeridianTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjCoorSys { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjCoorSysTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjTypeTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RangeHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RangeHolderB { }
[StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct SemanticArrayHeader { } // size: 2-byte read at offset 0 in GetSemanticArrayCount
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpheroidTableAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct State { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StdIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StdStreamBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StdString { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StdWideBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StdWString { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagAngleUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagDatumTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagDatumTransformationTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagGeoCoorSysTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagLinearUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagLOGFONTA { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPrimeMeridianTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPrjCoorSysTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPrjTypeTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagSpheroidTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlAngleUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlDatumTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlDatumTransformationTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlGeoCoorSysTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlLinearUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlPair { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlPrimeMeridianTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlPrjCoorSysTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlPrjTypeTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlSpheroidTable { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct TransformationTable { private long alignment; } // size: 8-byte read at offset 0 in ReleaseTransformationTable
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VectorIteratorCore { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ym { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ys { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct yz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct za { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct zc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ze { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aem { private long alignment; } // size: 8-byte read at offset 0 in GetAemBuffer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtlCharBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtlStringCounter { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtlStringData { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CComBSTR { private long alignment; } // size: 8-byte read at offset 0 in AssignBstrCopy
    [StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct CComVariant { } // size: 2-byte read at offset 0 in AssignVariantCopy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CFileTimeSpan { private long alignment; } // size: 8-byte read at offset 0 in AssignTimeSpanValue
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Handle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct InterfaceHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignInterfaceHandle
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InterfaceHandleBase { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct SyncHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignSyncHandle
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SyncHandleBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SyncHandleCore { }
}

namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Bitmap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpPath { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GraphicsPath { private long alignment; } // size: 8-byte read at offset 0 in SetNativePath
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Image { }
}

namespace NativeTypes
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Aux_cont { private long alignment; } // size: 8-byte read at offset 0 in GetContainerBase
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base_aux { private long alignment; } // size: 8-byte read at offset 0 in SwapContainerBase
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base_aux { private long alignment; } // size: 8-byte read at offset 0 in IsIteratorValid
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct al { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArrayAllocatorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointIndexAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointIndexArrayAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointIndexIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointIndexListBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointIndexVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointListImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AtPointVectorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeIteratorHolder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ay { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct az { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ba { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block16Slot14 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block16Slot15 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block16Slot24 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot27 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot28 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot29 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot31 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot32 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot33 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot36 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot37 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot38 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot52 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot53 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot54 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot55 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot56 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot58 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot62 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot63 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot64 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot65 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot66 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot67 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot68 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot72 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Block24Slot73 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bn
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bo
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ByteVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ClassifierAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ClassifierConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ClassifierIteratorHolder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CollectionAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CollectionVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ContainerSlotBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DoubleVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ec { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge3DAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge3DVectorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EdgeAllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EdgeIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EdgeIteratorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EdgeIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EdgeVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Facet3DAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Facet3DAllocatorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FacetAllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FacetIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FacetIteratorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FacetVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ff { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InflectionIteratorHolder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntLess { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntSet
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntSetOwner { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntSetValue { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntTreeBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntTreeNodes
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntTreeRoot { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntTreeStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntTreeValues { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorBaseWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorCore { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorHolder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorOperand { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorProxy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction3DAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction3DVectorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct JunctionAllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct JunctionIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct JunctionIteratorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct JunctionIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListSlot { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListSlotHolder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListSlotRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorVectorBaseImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAVectorBaseImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue06 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue14 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue15 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue16 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue17 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue18 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue19 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue20 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue23 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue24 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue25 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue39 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue40 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue41 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue42 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue43 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue45 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue49 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue50 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue51 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue52 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue53 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue59 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue60 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LongValue61 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock17 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock26 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock29 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock30 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock31 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock32 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock33 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock34 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock35 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock38 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock39 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock40 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock54 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock55 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock56 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock57 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock58 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock60 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock64 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock65 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock66 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock67 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock68 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock69 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock70 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock74 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock75 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlock76 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRecord13 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAllocatorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodePointerAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectPointerAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ps { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct px { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct py { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SlotBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SquareBinIndexBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ta { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TinBoundAllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TinBoundIteratorImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VectorBaseImpl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ws { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ww { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct wz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xr
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct xz
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ya { }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACBrush { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACClassifier { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACDCPresentation { private long alignment; } // size: 8-byte read at offset 0 in GetPresentationScale
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACFont { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACGradient { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACMath { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACObjectCollection { private long alignment; } // size: 8-byte read at offset 0 in ReleaseCollection
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACPen { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACSquareBinIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyleList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACSymbol { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACSymbolB { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACSystem { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACTrenchProfile { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACTunnelProfile { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct als { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArgumentException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArgumentIncorrectValueException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArgumentNullException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArgumentOutOfRangeException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATPointIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseCodec { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrA // size: 8-byte read at offset 0 in ResetBaseMatPtrA
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrB // size: 8-byte read at offset 0 in ResetBaseMatPtrB
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrC // size: 8-byte read at offset 0 in ResetBaseMatPtrC
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrD // size: 8-byte read at offset 0 in ResetBaseMatPtrD
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrE // size: 8-byte read at offset 0 in ResetBaseMatPtrE
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseMatPtrF // size: 8-byte read at offset 0 in ResetBaseMatPtrF
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseObject { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Bound { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ClassifierStratum { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformation { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Cover { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CutoffGradient { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Exception { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Facet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Facet3D { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct Fence { } // size: 4-byte read at offset 0 in adxc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FileNotFoundException { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct GeoCoorSys { } // size: 4-byte read at offset 0 in GetGeoCoorSysValue
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3D { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct Graticule { private long alignment; } // size: 8-byte read at offset 0 in GetGraticuleCount
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct HierarchyTree // size: 8-byte read at offset 0 in DeleteHierarchyRoot
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TreeNode { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Incremental { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Line { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LineZ { }
    [StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] internal struct Locator { private long alignment; } // size: memcpy of 16 bytes in TryCopyLocator
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorArray { }
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] internal struct LocatorZ { private long alignment; } // size: memcpy of 24 bytes in TryCopyLocatorZ
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] internal struct LocatorZA { private long alignment; } // size: memcpy of 24 bytes in TryCopyLocatorZA
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZAArray { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZArray { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MultiPoint { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MultiPointZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MultiPointZA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Net { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NotEnoughFreeDiskSpaceException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Object2D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Object3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectMultiPoint { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectParts { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectPoint { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectPolyLine { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectRegularNet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectUnmapped { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OutOfMemoryException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Point { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZAttr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZStruct { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Polygon { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PolyLine { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PolyLineZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PolyLineZA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjBaseAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ProcessTerminatedException { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct Query { } // size: 4-byte read at offset 0 in GetQueryDataType
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct qy // size: 8-byte read at offset 0 in adzf
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct base_mat { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Region { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RegularNet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ReprojectionPoints { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RowVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Serializer
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct INode { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct INodeArray { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MondatoryFieldException { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Opaque48Record12 { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseValueException { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StorageException { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Shell { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SimpleIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct SpatialTreeObject { } // public: the public delegate TreeObjEnum passes it
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubObject2D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SubObject3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagXmlTreeNode { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TIN { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TINBound { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TINModel { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentClassifier { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentGradient { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentIncremental { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UCSO { }
}

namespace PriveRo.Syvotro.Core.GISCore.Xml
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct XmlStorageException { }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad_weak_ptr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SequenceTag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TypeBase { }
}

namespace boost.@foreach
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachCursorType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachEndType { }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct shared_count { private long alignment; } // size: 8-byte read at offset 0 in ResetSharedCount
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct weak_count { private long alignment; } // size: 8-byte read at offset 0 in AssignWeakCount
}

namespace boost.foreach_detail_
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct auto_any_base { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ForeachPointerHolder { private long alignment; } // size: 8-byte read at offset 0 in CopyForeachPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ForeachPointerHolderAlt { private long alignment; } // size: 8-byte read at offset 0 in CopyForeachPointerAlt
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexedLookupType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LookupType { }
}

namespace boost.mpl
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BeginMarkerType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CombineType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FoldType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachStateType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SequenceType { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransformType { }
}

// Native namespaces that only the files' using lines name.
namespace CrtImplementationDetails.Progress { }
