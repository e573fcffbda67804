// Opaque native types of the lost native half that Module1 uses and no file declares.
// Each is a value type of the size its callers imply; where nothing implies one, the smallest that the uses allow.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACObjectCollection { private long alignment; } // size: as 001 declares it (8-byte read at offset 0 in ReleaseCollection)
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACSde { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATRGBA { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATTSID { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BaseObjectPtr { private long alignment; } // size: 8-byte read at offset 0 in GetBaseObject
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BoreholeLayer
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipInfo { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct db { private long alignment; } // size: 8-byte read at offset 0 in DataConstruct
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoLayer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoLayerList { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kf { private long alignment; } // size: 8-byte read at offset 0 in InitPixelBuffer
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kh { private long alignment; } // size: 8-byte read at offset 0 in InitDataBuffer
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct km { private long alignment; } // size: 8-byte read at offset 0 in InitCollectionHolder
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kn { private long alignment; } // size: 8-byte read at offset 0 in InitObjectHolder
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct LayerLocker { private long alignment; } // size: 8-byte read at offset 0 in UnlockLayer
[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] internal struct LocatorZ { private long alignment; } // size: as 001 declares it (memcpy of 24 bytes in TryCopyLocatorZ)
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MineLayer
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectInfo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationInfo { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParserExpression { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjCoorSys { }
[StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct SemanticArrayHeader { } // size: as 001 declares it (2-byte read at offset 0 in GetSemanticArrayCount)
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPI { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CSimpleStringA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CString { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CStringA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACFieldDescriptionList { private long alignment; } // size: as 001 declares it (8-byte read at offset 0 in DisposeFieldList)
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ACObjectCollection { private long alignment; } // size: as 001 declares it (8-byte read at offset 0 in ReleaseCollection)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyleList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATBox { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATRGBA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATTSID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseObject { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct GeoCoorSys { } // size: as 001 declares it (4-byte read at offset 0 in GetGeoCoorSysValue)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoMapDir { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoObject { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iv { private long alignment; } // size: 8-byte read at offset 0 in AutoPtrConstruct
    [StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] internal struct Locator { private long alignment; } // size: as 001 declares it (memcpy of 16 bytes in TryCopyLocator)
    [StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass] internal struct LocatorZ { private long alignment; } // size: as 001 declares it (memcpy of 24 bytes in TryCopyLocatorZ)
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParserExpression { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct Query { } // size: as 001 declares it (4-byte read at offset 0 in GetQueryDataType)
}

namespace PriveRo.Syvotro.Core.Sde
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACFeatureLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACGridLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACLayer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CompositeLayer { }
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseSpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CompositeSpatialAPI
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipObjects { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MapDirectory { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SYVOTROSpatialAPI { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Aux_cont { private long alignment; } // size: 8-byte read at offset 0 in ContainerOf
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Container_base_aux { private long alignment; } // size: 8-byte read at offset 0 in SetContainer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct _Iterator_base_aux { private long alignment; } // size: 8-byte read at offset 0 in IteratorEquals
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ab
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ac
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ad { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ae
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ah
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct al { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct am { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct bi { private long alignment; } // size: 8-byte read at offset 0 in FieldListPtrReleaseInto
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cl
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cm
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cv { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct cw { private long alignment; } // size: 8-byte read at offset 0 in FieldListPtrConstruct
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct da { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dd
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct de { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dh { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct di { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dl { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dm { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dn { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dp { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dq { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dr { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ds // size: 8-byte read at offset 0 in FreeProxy
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dt // size: 8-byte read at offset 0 in FreeProxy
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct du { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dv { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dy { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct dz { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ea // size: 8-byte read at offset 0 in ConstructContainer
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct eb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ek { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct el // size: 8-byte read at offset 0 in ConstructContainer
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct em { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct et { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct eu { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ev { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fc { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fd { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fe { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fl { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fm // size: 8-byte read at offset 0 in iog
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fo { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fp { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fr { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ft { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct fy { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct fz { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ga { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gb { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gc { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gd { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ge { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gf { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gg { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gh { private long alignment; } // size: 8-byte read at offset 0 in FreeProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gj { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gk { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gx { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gy { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct gz { private long alignment; } // size: 8-byte read at offset 0 in DeleteOwnedPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ha { private long alignment; } // size: 8-byte read at offset 0 in DeleteOwnedPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hf { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hg { private long alignment; } // size: 8-byte read at offset 0 in InitializeNull
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ic { private long alignment; } // size: 8-byte read at offset 0 in ClearPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IdList { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ie { private long alignment; } // size: 8-byte read at offset 0 in ClearPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iu { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct iw // size: 8-byte read at offset 0 in ConstructContainer
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ix { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jf { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jp { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jq { private long alignment; } // size: 8-byte read at offset 0 in ConstructContainer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jr { private long alignment; } // size: 8-byte read at offset 0 in DeleteOwnedPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct js { private long alignment; } // size: 8-byte read at offset 0 in DeleteOwnedPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jv { private long alignment; } // size: 8-byte read at offset 0 in ClearPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct jw { private long alignment; } // size: 8-byte read at offset 0 in ClearPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ka { private long alignment; } // size: 8-byte read at offset 0 in AutoPtrConstruct
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ke { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kg { private long alignment; } // size: 8-byte read at offset 0 in InitStylePointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ki { private long alignment; } // size: 8-byte read at offset 0 in InitLayerPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kj { private long alignment; } // size: 8-byte read at offset 0 in InitMapDirPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kk { private long alignment; } // size: 8-byte read at offset 0 in InitObjectPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kl { private long alignment; } // size: 8-byte read at offset 0 in InitFieldPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ku { private long alignment; } // size: 8-byte read at offset 0 in DestroyIntProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct kv { private long alignment; } // size: 8-byte read at offset 0 in DestroyIntVectorProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ls { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lx { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ma { private long alignment; } // size: 8-byte read at offset 0 in DestroyStringProxy
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mb { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct mc { private long alignment; } // size: 8-byte read at offset 0 in DestroyStringVectorProxy
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct md { private long alignment; } // size: 8-byte read at offset 0 in InitEmptyPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct me { private long alignment; } // size: 8-byte read at offset 0 in InitEmptyIterator
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nk
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nl
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeList
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct np { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectInfoAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ObjectInfoAuxAlloc { private long alignment; } // size: 8-byte read at offset 0 in DestroyObjectInfoAuxAlloc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectInfoConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectInfoIterator { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ObjectInfoRawConstIterator { private long alignment; } // size: 8-byte read at offset 0 in ResetObjectInfoRawConstIterator
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ObjectInfoRawIterator { private long alignment; } // size: 8-byte read at offset 0 in ResetObjectInfoRawIterator
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ObjectInfoSecondaryAuxAlloc { private long alignment; } // size: 8-byte read at offset 0 in DestroyObjectInfoSecondaryAuxAlloc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectInfoVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct of { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct og { private long alignment; } // size: 8-byte read at offset 0 in imm
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct oh { private long alignment; } // size: 8-byte read at offset 0 in ims
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct oi { private long alignment; } // size: 8-byte read at offset 0 in ina
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct oj { private long alignment; } // size: 8-byte read at offset 0 in ine
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ok { private long alignment; } // size: 8-byte read at offset 0 in ino
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ol { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oq { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ou { private long alignment; } // size: 8-byte read at offset 0 in inr
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ov { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pd { private long alignment; } // size: 8-byte read at offset 0 in inv
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pe { private long alignment; } // size: 8-byte read at offset 0 in inx
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pg { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pj { private long alignment; } // size: 8-byte read at offset 0 in iny
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pk { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pn { private long alignment; } // size: 8-byte read at offset 0 in inz
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct po { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pr { private long alignment; } // size: 8-byte read at offset 0 in iob
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ProxyAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ps { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pv { private long alignment; } // size: 8-byte read at offset 0 in ioc
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pw { private long alignment; } // size: 8-byte read at offset 0 in iod
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct px { private long alignment; } // size: 8-byte read at offset 0 in ioe
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct py // size: 8-byte read at offset 0 in iof
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct pz { private long alignment; } // size: 8-byte read at offset 0 in ioh
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct qa { private long alignment; } // size: 8-byte read at offset 0 in ioi
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct qc { private long alignment; } // size: 8-byte read at offset 0 in ioq
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qp { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct qq { private long alignment; } // size: 8-byte read at offset 0 in ipw
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct qr // size: 8-byte read at offset 0 in isn
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qz { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ra { private long alignment; } // size: 8-byte read at offset 0 in iqr
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rb { private long alignment; } // size: 8-byte read at offset 0 in iqw
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rc { private long alignment; } // size: 8-byte read at offset 0 in irt
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct re { private long alignment; } // size: 8-byte read at offset 0 in isg
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationInfoAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RelationInfoAuxAlloc { private long alignment; } // size: 8-byte read at offset 0 in DestroyRelationInfoAuxAlloc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationInfoConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationInfoIterator { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RelationInfoRawConstIterator { private long alignment; } // size: 8-byte read at offset 0 in ResetRelationInfoRawConstIterator
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RelationInfoRawIterator { private long alignment; } // size: 8-byte read at offset 0 in ResetRelationInfoRawIterator
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct RelationInfoSecondaryAuxAlloc { private long alignment; } // size: 8-byte read at offset 0 in DestroyRelationInfoSecondaryAuxAlloc
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationInfoVector { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rf { private long alignment; } // size: 8-byte read at offset 0 in isj
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rg { private long alignment; } // size: 8-byte read at offset 0 in isk
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rh { private long alignment; } // size: 8-byte read at offset 0 in isl
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ri { private long alignment; } // size: 8-byte read at offset 0 in ism
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rj { private long alignment; } // size: 8-byte read at offset 0 in iso
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ro { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rp { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct rx { private long alignment; } // size: 8-byte read at offset 0 in iue
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ry { }
}
