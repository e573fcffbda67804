// Opaque native types of the lost native half (the OGS graphics system, the link's own native
// agents, stages and render nodes, the C++, ATL, COM and Win32 runtimes) that the part uses and no
// file declares. Each is a value type of the size its callers imply: one 8-byte pointer slot unless
// noted, or the size it is allocated with. The native enums hold only the members the code names.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Bool_struct { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _bstr_t
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Data_t { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _CheckPlaneWithKey { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _CheckPlaneWithViewDirection { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Noop { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _RecordNodePlaneSetMap { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _RecordPlaneWorldMap { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _RestoreNodePlaneSet { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _RTL_CRITICAL_SECTION { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, MiscellaneousBits(64)] internal struct _variant_t { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AggregateWorld { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmbientOcclusionShaderAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmbientOcclusionStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmbientOcclusionState { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmsBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmvBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AmwBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AnalysisStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AVertexBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BaseStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BucketKeyVisitorHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CappingAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CappingStage
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeCapPair { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct lessPlane { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CatalystBucketKey { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CatalystLODConsolidatedWorld { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CatalystSceneStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass, MiscellaneousBits(64)] internal struct CatalystStageRenderer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CAtlException { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CAtlReleaseManagedClassFactories { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComBSTR { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComCriticalSection { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CComVariant { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=368), NativeCppClass, MiscellaneousBits(64)] internal struct ClearDepthEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CStringData { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CStringHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CurveNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CurveNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CurveRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CurveTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DepthPriorityHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DerivedBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DerivedLeaf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DisplayListHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EffectBufferHashKey { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EffectBufferHashKeyEntry { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EffectHashKey { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EffectHashKeyEntry { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EffectInstance { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=368), NativeCppClass, MiscellaneousBits(64)] internal struct FilterClampEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FlatShadedStage
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Config { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FloorReflectionShaderAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FloorShadowsShaderAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FontLinkPointer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FormatDesc { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FragmentList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FragmentStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GeometryNode
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DecalRenderItem { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RenderItemObj { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=216), NativeCppClass, MiscellaneousBits(64)] internal struct GeometryNodeChangePacket { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GrayscaleStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HDC__ { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HFONT__ { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=376), NativeCppClass, MiscellaneousBits(64)] internal struct HighlightBlendEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass, MiscellaneousBits(64)] internal struct HighlightBlurEffect2 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=376), NativeCppClass, MiscellaneousBits(64)] internal struct HighlightDownSampleEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HINSTANCE__ { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HRSRC__ { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IBaseRaster { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IClone { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IdentificationAnalysisStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IDxDiagContainer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IDxDiagProvider { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IFixedBlockAllocator { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IMemoryAllocator { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IMLangFontLink2 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IRenderEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ItemChangePacket { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorA { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorB { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorC { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorSourceA { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LineNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LineNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LineRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LinesNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LineTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LODConsolidatedWorld { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MeshNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MeshNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MeshRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct MeshTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=224), NativeCppClass, MiscellaneousBits(64)] internal struct NativeAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=224), NativeCppClass, MiscellaneousBits(64)] internal struct NativeAgentExtended { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeArray { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock14 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock76 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock77 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock78 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock79 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock80 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock81 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock82 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock83 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock84 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock85 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock86 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock87 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock88 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=200), NativeCppClass, MiscellaneousBits(64)] internal struct NativeChangePacket { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeContainer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeFileBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeSequence { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeVector { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeCore { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeMid { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodePlaneSetMap { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectCore { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectLeaf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectPtr { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OcclusionAnalysisStage { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OcclusionHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PlanePtr { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PlaneWorldMap { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=400), NativeCppClass, MiscellaneousBits(64)] internal struct PositioningBlendEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=360), NativeCppClass, MiscellaneousBits(64)] internal struct PositioningDepthEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=456), NativeCppClass, MiscellaneousBits(64)] internal struct PositioningIntersectEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PrimitiveBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PrimitiveCore { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PrimitiveLeaf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass, MiscellaneousBits(64)] internal struct RandomSamplePattern2D { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RefCountedHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RefCountedLeaf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RenderItem { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RenderNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ResourceBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ResourceCore { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ResourceLeaf { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RichTextBoxMapHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Size2 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=416), NativeCppClass, MiscellaneousBits(64)] internal struct SolidDepth { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SolidNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SolidNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SolidRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=376), NativeCppClass, MiscellaneousBits(64)] internal struct SolidTexEffect { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SolidTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringPairEntry { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SurfaceNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SurfaceNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SurfaceRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SurfaceTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct tagGLYPHSET { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, MiscellaneousBits(64)] internal struct tagVARIANT { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextMeshHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextNodeBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextNodeHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextRenderNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextTraversalAgent { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextureInstance { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeHead { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeStorage
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TrianglesNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct UnionClippingPredicate1 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct UnionClippingPredicate2 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct UnionClippingPredicate3 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct UStringPair { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap76
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap77
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap78
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap79
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap80
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap81
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap82
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap83
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap84
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap85
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap86
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap87
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueMap88
{
    private long alignment;
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
}
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct VisitableGeometryHandle { private long alignment; }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ATLSTRINGRESOURCEIMAGE { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringLoader { private long alignment; }
}

namespace AutoCam
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CameraParameters { private long alignment; }
}

namespace Autodesk.Catalyst.Components.OGSLink
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _CallBegin { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Agent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AnalysesAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=72), NativeCppClass, MiscellaneousBits(64)] internal struct DrawManager { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EchoFragmentParamsCallback { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HighlightingShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HighlightingShaderAgentOld { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HLRAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HLRPreProcessStage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IChangePacket { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IdNodePair { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IRenderNode
    {
        private long alignment;
        internal enum DirtyFlags { }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LineStyleShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct LongTermWorldPreProcessStage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OverrideEffectInitialization { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PositioningShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ProxyRenderItem { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RenderContext { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SelectionHighlightingShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SelectionHighlightingShaderAgentOld { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShaderAgentRecord { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SilhouetteShaderAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct tz { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ViewportNode { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WorldIntersectAgent { private long alignment; }
}

namespace Autodesk.Catalyst.Components.OGSLink.PlugIn
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SystemRef { private long alignment; }
}

namespace Autodesk.Catalyst.Components.OGSLink.Renderer
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TextureFunction { private long alignment; }
}

namespace msclr
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AhaHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AhbHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ahg { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AhkHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct aho { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AhvHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AhwHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AicHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AnalysesHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AnalysisRequestsHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AttributesHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BackgroundVisitorHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bya { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ClippedTargetHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EnvironmentInfoHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HatchingHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeContainerHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NullHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PassThroughHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PlaneHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RendererHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ScalableTargetHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SceneHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShaderHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SortListHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeNodeHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ViewportHandle { private long alignment; }
}

namespace OGS
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ColorBuffer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DoubleBlock { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GraphicsBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GraphicsHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct GraphicsLevel { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct oh { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointerBlock { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RapidRTShaderInterface
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AParameter { private long alignment; }
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ShaderParameterBase { private long alignment; }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct Vector2Buffer { private long alignment; }
}

namespace OGS.Devices
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ADrawContext { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AFragment { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ARenderTexture { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ATarget { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AVirtualDevice { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IRenderCamera { private long alignment; }
}

namespace OGS.Graphics
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AAgent { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ARenderNode { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ChangePacket { private long alignment; }
    internal enum EAgentControl { NotRequired, Optional, kEC_Refuse, kProcess, kSkip }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FragmentManager { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IChangePacket { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeAgentBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeAgentExtendedBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ScriptInterpreter { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TraversalState { private long alignment; }
}

namespace OGS.Objects
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AAttachable { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct adu
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueList { private long alignment; }
    }
    internal enum ETextureAddress { kETA_Address_WRAP, kETA_Address_MIRROR, kETA_Address_CLAMP, kETA_Address_BORDER, kETA_Address_MIRRORONCE, kETA_Address_DECAL }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ISpatialNode { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IWorld { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IWorldIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBlock75 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeTrace { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectHandle { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SharedMatrix { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct UString { private long alignment; }
}

namespace OGS.RapidRT
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RenderSettings
    {
        private long alignment;
        internal enum EFilterType { kBilinear }
        internal enum ELightingMode { kLightingConsistent, kExposureSwitch }
    }
}

namespace OGS.Text
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ATextNode { private long alignment; }
}

namespace rti
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct RefCountedBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ValueRef { private long alignment; }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_proxy { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base0 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct aip { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct aiu { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BaseAmt { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BaseUs { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BaseVb { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BaseVc { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BufferContainer { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BufferContainerBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxb { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxc { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxg { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxl { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxm { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxn { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxo { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxp { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxs { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct bxt { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct CollectionBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ColorArray { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ContainerAhj { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ContainerAif { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ContainerFi { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ContainerGn { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HatchingKey { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HatchingPair { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HatchingPairBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HatchingRef { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorAfk { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct IteratorBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct kf { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ListIteratorBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeAiw
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeAix
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeContainer
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeList { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectTs { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectTt { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectTu { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ObjectYb { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageConstIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageList { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageListIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageListTypes
    {
        private long alignment;
        [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; }
    }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StageListValue { private long alignment; }
}

internal enum EJitterMode { Random }
