// Opaque native types of the lost native half that the bridge classes and Module1 use and no file declares.
// Each is a value type of the size its callers imply; where nothing implies one, the smallest that the uses allow.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] public struct _GUID { private long alignment; } // size: as 078 declares it (memcmp of 16 bytes in IsEqualGUID)
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACLayerIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACLayerIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACLayerIteratorBase2 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACLayerReverseIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AllocatorRef { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AngleUnitTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ATClassifierDesc { }
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] public unsafe partial struct ATInflectionDesc { } // size: as 001 declares it (4-byte read at offset 0 in IsInflectionLess)
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct AttributeGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct AttributeMultiGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct BaseLineTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct BasePointTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CollectionHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignPdHandle
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct ColorCycleGradientTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct Composite3DGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformationIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformationIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformationIteratorBase2 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformationReverseIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotA { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct CutoffGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DatumTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct DBIndices { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct DoubleHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignPnHandle
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct f
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cc { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ft { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GcHandleSlot { private long alignment; } // size: 8-byte read at offset 0 in AllocGcHandle
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GeoCoorSysBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct GradientTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct Graph3DQualitativeDLTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct Graph3DQualitativeTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HBITMAP__ { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IdBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct IncrementalDesc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexingParameters { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorProxy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorRange { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LinearUnitTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LinearUnitTableList { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeAssignable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockEighteen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockFifteen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockFourteen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockNineteen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockSeventeen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockSixteen { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockTwenty { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockTwentyOne { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockTwentyThree { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockTwentyTwo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeCopyable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeRuntime
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LanguageSupport { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThisModule { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeSwappable { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ObjectHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignPcHandle
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndexingBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndexingHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndexingParameters { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndexParameters { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrimeMeridianTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjCoorSysBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjTypeTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjTypeTableList { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ProjectionsEditSession { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RawPointerHandle { private long alignment; } // size: 8-byte read at offset 0 in AssignPoHandle
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct Reprojector { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RWLayer { private long alignment; } // size: 8-byte read at offset 0 in AssignRWLayerSpatialAPI
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflectionBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflectionBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflectionHolder { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct SemanticGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sp_any_pointer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpheroidTableIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagAngleUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagDatumTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagLinearUnitTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPrimeMeridianTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagPrjTypeTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagSpheroidTable { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct TransparentComposite3DGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct TransparentGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct TransparentSemanticGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TsIdBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TsRecordBuffer { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct UInt64Handle { private long alignment; } // size: 8-byte read at offset 0 in AssignPmHandle

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public unsafe partial struct NativeDescription { private long alignment; } // size: new(8) in LayerNet's and ConvertProcessor's constructors
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct TaskDescriptionChars { }
}

namespace CppStd
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Aux_cont { private long alignment; } // size: 8-byte read at offset 0 in SetContainerAux
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base_aux { private long alignment; } // size: 8-byte read at offset 0 in CopyIteratorBase
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Fac_node { private long alignment; } // size: 8-byte read at offset 0 in _Fac_tidy_m
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base_aux { private long alignment; } // size: 8-byte read at offset 0 in ClearIteratorBase
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ac { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AllocatorRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct at
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotG { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotH { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotJ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CppValueSlotK { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct el { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct em { private long alignment; } // size: 8-byte read at offset 0 in SetCoordinatesParameters
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct en { private long alignment; } // size: 8-byte read at offset 0 in SetAttributeParameters
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct eo { private long alignment; } // size: 8-byte read at offset 0 in SetDataPacker
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct et { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ev { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ew { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Heap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ht { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hv
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hw
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hx
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hy
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ia { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ic { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ie { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ig { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ij { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ik { private long alignment; } // size: 8-byte read at offset 0 in SetReprojectionPoints
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct il { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct it { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iu { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iv { private long alignment; } // size: 8-byte read at offset 0 in SetSpatialApi
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iw { private long alignment; } // size: 8-byte read at offset 0 in SetAtBox
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ja { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct je { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct js { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jt
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ju { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kr
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ks { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ku { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockFour { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockOne { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockThree { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeBlockTwo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct NativeFenceSetList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeMovable { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ob { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndexingBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct od { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct of { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct og { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oh { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct oq { private long alignment; } // size: 8-byte read at offset 0 in AssignOqFromIc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct os
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ou
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ov { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ox { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oz { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pa { private long alignment; } // size: 8-byte read at offset 0 in AssignGeoCoorSys
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pb { private long alignment; } // size: 8-byte read at offset 0 in AssignPrjCoorSys
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ph { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pr { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ps { private long alignment; } // size: 8-byte read at offset 0 in AssignStyle
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qi
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qj
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ql { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct re { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ro { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ru { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct TagIdList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ThemePointerVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct UniqueValuesMap { }
}

namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public unsafe partial struct Bitmap { private long alignment; } // size: 8-byte read at offset 0 in GetBlockingCode
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct Color { } // size: 4-byte read at offset 0 in SetColorArgb
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Image { }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACBrush { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACClassifier { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ACFieldDescriptionList { private long alignment; } // size: as 001 declares it (8-byte read at offset 0 in DisposeFieldList)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACFont { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACGradient { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public unsafe partial struct ACObjectCollection { private long alignment; } // size: as 001 declares it (8-byte read at offset 0 in ReleaseCollection)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACPen { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACStyle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACStyleList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACSymbol { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACSymbolB { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACTableStructure { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACTrenchProfile { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ACTunnelProfile { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public unsafe partial struct ATBox { private long alignment; } // size: 8-byte read at offset 0 in getWestBoundingCoordinate
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ATID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ATTSID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ATTSRecord { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct BaseObject { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ClassifierStratum { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoorTransformation { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct CutoffGradient { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct FenceInfo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct FenceSet { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] public unsafe partial struct GeoCoorSys { } // size: as 001 declares it (4-byte read at offset 0 in GetGeoCoorSysValue)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct Incremental { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ip { private long alignment; } // size: 8-byte read at offset 0 in SetIpObject
    [StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] internal unsafe partial struct Locator { private long alignment; } // size: as 001 declares it (memcpy of 16 bytes in TryCopyLocator)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorArray { }
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] public unsafe partial struct LocatorZ { private long alignment; } // size: as 001 declares it (memcpy of 24 bytes in TryCopyLocatorZ)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct LocatorZArray { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ObjectsWhereabouts { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct ParserExpression { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct PrjCoorSys { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] public unsafe partial struct Query { } // size: as 001 declares it (4-byte read at offset 0 in GetQueryDataType)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ReprojectionPoints { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct TransparentClassifier { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct TransparentGradient { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct TransparentIncremental { }
}

namespace PriveRo.Syvotro.Core.Sde
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACFeatureLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct ACGridLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct ACLayerInfo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct ACSde { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct BoreholeLayer
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipInfo { }
    }
}

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RasterAttributeConvertor { private long alignment; } // size: 8-byte read at offset 0 in FreeConvertorBuffer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeDrawingParameters { }
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct AttributeStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseDataPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CompositeSpatialAPI
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipObjects { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public struct CoordinatesStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct DBIndexBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBObjectIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct DBSemanticIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexParameters { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct DBSpatialIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexParameters { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct FeatureMap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct MapDirectory { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct Masking { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct PointZAttrBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct PointZAttrIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflection { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal unsafe partial struct SpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StatisticsController { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct SYVOTROSpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThematicMapping { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct Theme { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] public unsafe partial struct UnitAttribute { }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct shared_count { private long alignment; } // size: 8-byte read at offset 0 in ReleaseSharedCount
}

// Native namespaces that only the files' using lines name.
namespace PriveRo.Syvotro.Core.SdeBridge.i.__l75 { }
