// Opaque native types of the lost native half that Module1 uses and no file declares.
// Each is a value type of the size its callers imply; where nothing implies one, the smallest that the uses allow.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0169

[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] internal struct _GUID { private long alignment; } // size: memcmp of 16 bytes in IsEqualGUID
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aco { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct afe { private long alignment; } // size: 8-byte read at offset 0 in TakeGISFieldDescriptionList
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afr { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct afs { private long alignment; } // size: 8-byte read at offset 0 in ReadSpatialApiPointer
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aft
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct afu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agc
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agl
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agu
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct agv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahe
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aho { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aht { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ahz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aia { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aib { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aic { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aid { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aie { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aif { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aig { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aih { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aij { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aim { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aio { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aiq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aiv { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aix { private long alignment; } // size: 8-byte read at offset 0 in SetStyleListPointer
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aja { private long alignment; } // size: 8-byte read at offset 0 in SetPyramidFile
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ajd { private long alignment; } // size: 8-byte read at offset 0 in SetMapDirectory
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ajz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ake { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aki { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aks { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct amu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aoe { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aow { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct apf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct apm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AqList
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Arc3DIndexArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArcIndexArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct arg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct art { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArtAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATBox { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeData { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeMultiGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct auh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AuhAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AuList
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AupAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AuvAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct avl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AvlAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AwjAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AwTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AwvAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxuNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxuNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxuNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxvNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxvNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxvNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxwNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxwNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxwNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxxNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxxNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxxNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxyNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxyNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxyNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxzNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxzNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AxzNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyaNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyaNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyaNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AybNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AybNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AybNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AycNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AycNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AycNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AydNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AydNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AydNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyeNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyeNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyeNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AygNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AygNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AygNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyhNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyhNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyhNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyiNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyiNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyiNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyjNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyjNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AyjNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AykNodeAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AykNodePointerAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AykNodes
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct azc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BadAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BalAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseLineTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseMapDirectoryList { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BasePointTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BasePyramideInfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bem { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ben { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BeTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bev { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bex { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfa { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfe { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bff { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bfr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BfTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bhh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bhi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bhp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bhq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bhx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bidirectional_iterator_tag { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bie { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bil { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bim { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bin { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bio { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bip { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bir { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bis
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biu
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biv
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biw
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bix
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct biz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bja { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bje { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bji { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bju { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bka { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bke { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct blf
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockMap
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BoTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BqTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct br { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferingData { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bw
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bx
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxe
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxn
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BxTree { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bxz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byg
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byi { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byl
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bym { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ByteBufferAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct byy { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bz
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BzTree { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbh { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct cbj { private long alignment; } // size: 8-byte read at offset 0 in AssignBufferPointer
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbt { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CcList
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cd
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ce
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CellInfoAPI { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CFile { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ch { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CharHolder { private long alignment; } // size: 8-byte read at offset 0 in GetCharBuffer
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CharKeyMap
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ChComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CheckedList
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CheckedStyleIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CjComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CkComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ClComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CmComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cn
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ColorCycleGradientTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Composite3DGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cq
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cr
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CSpatialAPIApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CutoffGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cz
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct d
{
    [StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] internal struct FixedTextBuffer { private long alignment; } // size: the 32-byte buffer that CopyIntoFixedText copies into
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBIndices
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TIndex { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBSpatialIndex
{
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct ICode { } // size: 4-byte read at offset 0 in LinearCellIndex
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexParameters { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct di { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct forward_iterator_tag { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GenericContainer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GeoCoorSys { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GradientTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DGradientTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DMultiTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DQualitativeDLTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DQualitativeTFTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DQualitativeTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hm { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ii { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoField { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoLayer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntervalsItem { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntLessComparer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntMapAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntMultiMapAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntSetAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jo { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct jr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ju { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct kj { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lk
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LookupTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lr { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LZMAPacker { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LZMAPackerParams { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LzoPacker { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LzoPackerParams { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MapDirectoryIndex { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct MapDirectoryIndexHandle { private long alignment; } // size: 8-byte read at offset 0 in SetMapDirectoryIndex
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mb { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mf { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mg { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mh { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mq { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mu { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mw { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mx { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mz { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct na
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nd { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nn { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node3DIndexArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeIndexArray { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeSet { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeTree
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nv { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oa { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Object2D { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oc { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct od { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct og { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OutputBufferHandle { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct PackerParamsHandle { private long alignment; } // size: 8-byte read at offset 0 in SetPackerParams
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PerforationNet3DTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PrjCoorSys { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PyramidFile
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PyramidFileContentEntry { }
}
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QualitativeContainer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QualitativeInflectionIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RawBuffer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RecordListHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ReprojectionPoints { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rs { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflectionIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SemanticArrayHeader { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SemanticGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord02 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord10 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord15 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord16 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord17 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord19 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord23 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord27 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord28 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord29 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord34 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord35 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord36 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord37 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord41 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord42 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord51 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SizedContainer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SortClass { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StatisticsBlockHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StatisticsTableHandle { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StringMapAllocator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StyleIndex { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct StyleIndexHandle { private long alignment; } // size: 8-byte read at offset 0 in SetStyleIndex
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct TagMapHandle { private long alignment; } // size: 8-byte read at offset 0 in SetTagMap
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TagMapIterator { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThematicMapping { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeBufferBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeCloneContainer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflectionInt64IteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflectionIteratorBase { }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ThemesClonesPtr { private long alignment; } // size: 8-byte read at offset 0 in GetClonedThemesPointer
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeVector { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentComposite3DGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TransparentSemanticGridTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord01 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord06 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord14 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord22 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord23 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord26 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord33 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UniversalQualitativeTheme { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct vk { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct vl { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VoidPointerContainer { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock03 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock04 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock05 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock07 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock08 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock09 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock10 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock11 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock12 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock16 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock17 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock18 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock19 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock22 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock23 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock24 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock25 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock26 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock27 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock28 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock29 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock30 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock31 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock33 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock35 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock37 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock38 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock39 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock54 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock59 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock67 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock69 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock71 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock78 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock85 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock86 { }
[StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlockView { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct alx { private long alignment; } // size: 8-byte read at offset 0 in AssignComPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct aly { private long alignment; } // size: 8-byte read at offset 0 in AssignComObject
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiString { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiStringBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct anv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct anw { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CComBSTR { private long alignment; } // size: 8-byte read at offset 0 in AssignBstr
    [StructLayout(LayoutKind.Sequential, Size=2), NativeCppClass] internal struct CComVariant { } // size: 2-byte read at offset 0 in AssignVariant
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CFileTimeSpan { private long alignment; } // size: 8-byte read at offset 0 in AssignFileTimeSpan
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct CTime { private long alignment; } // size: 8-byte read at offset 0 in SetTimestamp
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideString { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideStringBase { }
}

namespace App.NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Container_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Iterator_base_aux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aky { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct akz { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ald { private long alignment; } // size: 8-byte read at offset 0 in SetStylePointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ale { private long alignment; } // size: 8-byte read at offset 0 in SetRasterPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct alf { private long alignment; } // size: 8-byte read at offset 0 in SetRaster3DPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct alg { private long alignment; } // size: 8-byte read at offset 0 in SetFilePointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alh { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ali { private long alignment; } // size: 8-byte read at offset 0 in SetTinModelPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct alj { private long alignment; } // size: 8-byte read at offset 0 in SetFeatureMapPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct alk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AllocatorRebinder { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct anc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ane { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct anf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ano { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct anp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameIndexMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameIndexPair { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameIndexTree
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameSet
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameSetEntry { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnsiNameSetTree
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aox { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aoy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct apc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct apd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aq
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArcBlockAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArcBlockIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArcBlockSet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArenaAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArenaBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArenaRange { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDataAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeDataIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeOwner { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeSentinel { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct au
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aup { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aut { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct auv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct av { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aw
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct awj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct awv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axu
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axv
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axw
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axx
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axy
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct axz
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aya
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayb
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayc
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayd
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct aye
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayf
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayg
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayh
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayi
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayj
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayk
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ayw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bac { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bak { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bal { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseMapDirectoryAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseMapDirectoryIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bby { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bbz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bca { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bce { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bch { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bci { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bck { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bco { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bct { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bcx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bds { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdt { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bdv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct be
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bew { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bey { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bez { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bf
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bgq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bha { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bit
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BitAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bj
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bjx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bko { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bkp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ble
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlobHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlobMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BlockIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct blq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct blz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bo
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bq
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferPointerAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BufferVectorStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bve { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvv
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bvy { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwg
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bwr { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct bze { private long alignment; } // size: 8-byte read at offset 0 in AssignFieldDescriptionList
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzg
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzl
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzq
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bzz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct caa { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cab
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cac { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cad { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cak { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cal { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cam { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cat { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cau { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct caz { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cb
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cba { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cbe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cc
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ck { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct co
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ComparerCw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CursorStorageBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CursorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CursorWrapperStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cx { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct cy
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct da { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DescriptorWriter { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirectoryBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirectoryWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct dm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EditActionAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct EditActionIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct FieldDescriptionListHolder { private long alignment; } // size: 8-byte read at offset 0 in InitFieldDescriptionListHolder
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldDescriptionMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FieldDescriptionTree
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachCursor { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gb { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HandleAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HandleMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HandleRef { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HistogramItemAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntBlockBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntervalItemAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntKeyPair { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorAux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorAuxWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IteratorBaseWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct JaggeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyMapConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyMapConstIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyMapIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct KeyMapIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListContainer
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ListNodeStorage
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ll { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lm
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ls
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lt
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lu
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lv
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct lw
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MapHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct me { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mj { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mp
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct mr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NativeList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nb
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ne { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nk
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct nm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeBlockAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeBlockIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeBlockSet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oe { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct of { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct oi { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OrderedIntMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OrderedIntMultiMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OrderedIntSet
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PairAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseTreeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointerHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointerMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointerSetAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pp
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pq
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pr
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PreviewHeaderAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ps
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct pt
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qc { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qm
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QualitativeInflectionAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qv
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct qw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct re { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RecordIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RecordList
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct rl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflectionAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sd { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct se { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SearchWayAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SentinelWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SetHandle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sh { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ShellBlockAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ShellBlockIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord01 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord04 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord06 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord07 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord08 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord13 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord18 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord21 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord22 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord24 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord25 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord26 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord30 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord31 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord32 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord33 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord38 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord40 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord46 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord47 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SixteenByteRecord48 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sk { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sm { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct sn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct so { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct SpatialApiHolder { private long alignment; } // size: 8-byte read at offset 0 in InitSpatialApiHolder
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialApiMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialApiTree
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StreamEntry { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StreamList
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StreamValue { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StringKeyMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StyleAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct StyleIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableBufferG
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableBufferH
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableIteratorWrapper { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableNodeAllocatorG { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableNodeAllocatorH { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableNodeSlotAllocatorG { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableNodeSlotAllocatorH { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct td { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct te { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tf { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tg { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflectionAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflectionInt64Allocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TileAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TileBuffer { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TileConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TileVector { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TileVectorStorage { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TinBlockAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TinBlockIterator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tl { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tn { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct to { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct tq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord07 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord11 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TwentyFourByteRecord31 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ue { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UlongAllocator { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UlongBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UlongBlockBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UlongIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UnsignedKeyMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct up { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct uq { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ut { private long alignment; } // size: 8-byte read at offset 0 in SetUnmappedPointer
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct uu { private long alignment; } // size: 8-byte read at offset 0 in SetStringArrayPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct uv { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct uw { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ux { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideNameIndexMap
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct const_iterator { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct iterator { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideNameIndexPair { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WideNameIndexTree
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock06 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock13 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock32 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock34 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock36 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock41 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock43 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock44 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock47 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock49 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock50 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock51 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock56 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock60 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock61 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock62 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock63 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock65 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock66 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock68 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock70 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock72 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock73 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock74 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock76 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock77 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock79 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock80 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock81 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock82 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock84 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordBlock87 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordIterator13 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordIterator36 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct WordIterator62 { }
}

namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Bitmap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GpPath { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct GraphicsPath { private long alignment; } // size: 8-byte read at offset 0 in SetNativePath
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Image { }
}

namespace PriveRo.Syvotro.Core.GISCore
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACFieldDescriptionList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACObjectCollection { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyle { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACStyleList { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACTableStructure { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AFileW { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct alc { private long alignment; } // size: 8-byte read at offset 0 in StoreIntPointer
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATRGBA { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATTSID { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ATTSRecord { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseObject { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Box2D { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct DoubleDataCursor { private long alignment; } // size: 8-byte read at offset 0 in BindDoubleData
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Edge3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FenceInfo { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FenceSet { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoMapDir { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct InfoObject { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Junction3D { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LineZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZ { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LocatorZArray { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct mn { private long alignment; } // size: 8-byte read at offset 0 in SetObjectRef
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct mo { private long alignment; } // size: 8-byte read at offset 0 in SetDataRef
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ms { private long alignment; } // size: 8-byte read at offset 0 in SetInfoRef
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct mt { private long alignment; } // size: 8-byte read at offset 0 in SetCollectionRef
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParserExpression
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ParseTree { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TINModel { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct UlongDataCursor { private long alignment; } // size: 8-byte read at offset 0 in BindUlongData
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Unmapped { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct us { private long alignment; } // size: 8-byte read at offset 0 in SetIndexPointer
}

namespace PriveRo.Syvotro.Core.SpatialAPI
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AnimationNet3DTheme
    {
        [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct idComparer { } // size: 4-byte read at offset 0 in SetIdComparerDefault
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct APIFileReopener { private long alignment; } // size: 8-byte read at offset 0 in CloseApiFile
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Arc3DIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ArcIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct AttributeBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseDataPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseDataPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseFeatureJagge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseFeatureMap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseMapDirectory { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseObjectIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseRasterMap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BaseSpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct BufferBlock { private long alignment; } // size: 8-byte read at offset 0 in FreeBufferBlock
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CompositeSpatialAPI
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DirectoryInfo { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LayerInfo { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RelationshipObjects { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CoordinatesStorageParameters { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CreateFileException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBObjectIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectDataBlock { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectLoadedDataBlock { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBSemanticIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct BTreeKnot { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexParameters { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LoadedKnot { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LoadedMKBlock { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SearchWay { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct DBTopologyIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IndexParameters { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LHTDataItem { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LoadedLHTDBlock { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct LoadedObjectsBlock { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct EditFeatureLayer // size: 8-byte read at offset 0 in IsObjectInBlock
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Action { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureGenJagge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureJagge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FeatureMap { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct FenceSetAPI { private long alignment; } // size: 8-byte read at offset 0 in HasFenceSet
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GArc3DIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct GNode3DIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Graph3DIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableArcsBlocksItem { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableNodesBlocksItem { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IMDFile
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IMDFContentEntry { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Jagge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MapDirectory { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Masking
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct IntervalsItem { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct MaskingHeader { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NewDataFormatException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Node3DIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NodeIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NullDataPacker { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct NullDataPackerParams { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ObjectIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OldDataFormatException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OpenFileException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct OutOfDateException { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointLASClassificationTheme { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZAIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZAttrBlock { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZAttrIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PointZStructIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PolygonIndex { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct Preview // size: 8-byte read at offset 0 in IsPreviewReady
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct PreviewHeader { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct QualitativeInflection { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Raster3DMap { }
    [StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass] internal struct RasterInfo { } // size: 4-byte read at offset 0 in RasterInfoType
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RasterJagge { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct RasterMap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ScaleInflection { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ShellIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableBlocksItem { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SpatialAPIException { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct Statistics // size: 8-byte read at offset 0 in IsStatisticsEmpty
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct CalculateParameters { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HistogramItem { }
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct HistogramParameters { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct SYVOTROSpatialAPI { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TagMap { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Theme { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflection { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ThemeInflectionInt64 { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct Tile { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TINIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct TableBlocksItem { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UCSOIndex
    {
        [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct FenceIndex { }
    }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct UnmappedIndex { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct VersionFormatException { }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct bad_weak_ptr { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachState { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachTarget { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hx { }
}

namespace boost.@foreach
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachBeginTraits { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachEndTraits { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hq { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ht { }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct shared_count { private long alignment; } // size: 8-byte read at offset 0 in AssignSharedCount
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct weak_count { private long alignment; } // size: 8-byte read at offset 0 in AssignWeakCount
}

namespace boost.foreach_detail_
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct auto_any_base { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachCursorHolder { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct ForeachIteratorState { private long alignment; } // size: 8-byte read at offset 0 in CopyForeachIterator
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachTypeTag { }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] internal struct hw { private long alignment; } // size: 8-byte read at offset 0 in AssignForeachCursor
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hy { }
}

namespace boost.mpl
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachBoolFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachEndFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachMarkerFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachNotFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachPairFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ForeachRangeFlag { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hp { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hu { }
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct hv { }
}

// Native namespaces that only the files' using lines name.
namespace PriveRo.Syvotro.Core.API.Core.Kevel { }
namespace PriveRo.Syvotro.Core.API.Data.Structures { }
namespace PriveRo.Syvotro.Core.API.Data.Structures.Indexer { }
namespace PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Build.Parameters { }
namespace PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Map.Parameters { }
namespace PriveRo.Syvotro.Core.API.Data.Structures.Indexer.Nns.Parameters { }
namespace PriveRo.Syvotro.Core.API.General { }
namespace PriveRo.Syvotro.Core.SpatialAPI.Structures.Indexer.Dao { }
namespace PriveRo.Syvotro.Core.Types { }
namespace StlAdapter { }
namespace StlAdapter.OtherPorting { }
namespace StlAdapter.StlGeneral { }
namespace StlAdapter.StlImpl { }
namespace my { }
