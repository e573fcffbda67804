/*
 * Static helpers that connect managed display objects with native rendering structures. Most
 * Create, Copy, Set, Get and Free groups keep a managed object behind a GCHandle. The handle's
 * IntPtr is stored as a 64-bit value in the first eight bytes of a native handle struct. A slot is
 * created, possibly empty, before Set or Get is used; each copy allocates its own handle; each
 * handle is freed once, which leaves the slot at zero. Other helpers pass one pointer down chains
 * of native layers, lazily build shared UString pointers in static fields such as ckx and cqk, set
 * up and compare iterators by their stored node address, and copy character buffers with
 * size-checked CRT calls.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ATL;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.OGSLink;
using Autodesk.Catalyst.Components.OGSLink.Renderer;
using msclr;
using OGS;
using OGS.Devices;
using OGS.Graphics;
using OGS.Objects;
using rti;
using std;

internal partial class Module1
{
    internal unsafe static int GetAggregateWorldIndex(AggregateWorld* world)
    {
       return chi;
    }
    
    internal unsafe static UString* GetAggregateWorldName(AggregateWorld* world)
    {
       return che;
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool CanAttachNode(AggregateWorld* world, ISpatialNode* node)
    {
       return false;
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool CanDetachNode(AggregateWorld* world, ISpatialNode* node)
    {
       return false;
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsAggregateWorldEmpty(AggregateWorld* world)
    {
       return false;
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsAggregateWorldLocked(AggregateWorld* world)
    {
       return false;
    }
    
    internal unsafe static void ResetAggregateWorld(AggregateWorld* world)
    {
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsAggregateWorldActive(AggregateWorld* world)
    {
       return false;
    }
    
    internal unsafe static void SetAggregateWorldActive(AggregateWorld* world, [MarshalAs(UnmanagedType.I1)] bool value)
    {
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsAggregateWorldEnabled(AggregateWorld* world)
    {
       return false;
    }
    
    /// <summary>
    /// Walks down a chain of layers: NodeBase goes through ConvertToNodeMid, which passes the same
    /// address to yfp as a NodeCore. Every cast reinterprets the pointer without adjusting it, so
    /// the chain relies on each layer starting at the same address. The original pointer comes back
    /// unchanged.
    /// </summary>
    internal unsafe static NodeBase* ConvertToNodeBase(NodeBase* node)
    {
       ConvertToNodeMid(((NodeMid*)(node)));
       return ((NodeBase*)(node));
    }
    
    internal unsafe static NodeMid* ConvertToNodeMid(NodeMid* node)
    {
       yfp(((NodeCore*)(node)));
       return ((NodeMid*)(node));
    }
    
    /// <summary>
    /// Hands the node to yfu, reinterpreted as a ColorBuffer, and returns the original pointer;
    /// ConvertToDerivedLeaf reaches yfu through this method.
    /// </summary>
    internal unsafe static DerivedBase* ConvertToDerivedBase(DerivedBase* node)
    {
       yfu(((ColorBuffer*)(node)));
       return ((DerivedBase*)(node));
    }
    
    internal unsafe static DerivedLeaf* ConvertToDerivedLeaf(DerivedLeaf* node)
    {
       ConvertToDerivedBase(((DerivedBase*)(node)));
       return ((DerivedLeaf*)(node));
    }
    
    internal unsafe static int GetBucketKeyIndex(CatalystBucketKey* key)
    {
       return clu;
    }
    
    /// <summary>
    /// Stores the result of yhl in the shared field cls. InitializePickCache fills clp from yhk the
    /// same way, and the later Initialize pairs repeat this pattern for their own fields.
    /// </summary>
    internal static void InitializeRenderCache()
    {
        cls = yhl();
    }
    
    internal static void InitializePickCache()
    {
        clp = yhk();
    }
    
    /// <summary>
    /// Reads the window's Handle property and reinterprets the IntPtr as a raw pointer; a null
    /// input throws NullReferenceException before anything is returned.
    /// </summary>
    internal unsafe static void* GetWindowHandlePointer(IWin32Window input)
    {
       IntPtr pRawPtr = input.Handle;
       return ((void*)(pRawPtr));
    }
    
    /// <summary>
    /// Reads VirtualDevice from the PlugIn singleton on each call instead of caching it, so the
    /// next caller sees whatever device that instance currently holds.
    /// </summary>
    internal unsafe static AVirtualDevice* GetPlugInDevice()
    {
       return Autodesk.Catalyst.Components.OGSLink.PlugIn.PlugIn.Instance.VirtualDevice;
    }
    
    internal unsafe static void ProcessFragmentList(FragmentList* list)
    {
        yhi(((NativeBlock14*)(list)));
    }
    
    internal unsafe static void* AllocateFixedBlock(ulong size, IFixedBlockAllocator* allocator)
    {
       return @new(size, ((IMemoryAllocator*)(allocator)));
    }
    
    internal unsafe static void FreeMemory(void* pMemory)
    {
        yhe(pMemory);
    }
    
    internal unsafe static void FreeMemory(void* pMemory, IFixedBlockAllocator* allocator)
    {
        yhe(pMemory);
    }
    
    internal unsafe static void FreeMemoryWithTrace(void* pMemory, sbyte* fileName, int line)
    {
        yhe(pMemory);
    }
    
    internal unsafe static void ReleaseMemoryBlock(void* pMemory)
    {
    }
    
    /// <summary>
    /// On the first call that finds ckx null, builds the shared UString from yhd(cla, 0) passed
    /// through yfx. Later calls, and GetDefaultUStringForBucket, return that same pointer, so
    /// comparing against it by address stays stable.
    /// </summary>
    internal unsafe static UString* GetDefaultUString()
    {
       if ((ckx == null))
       {
          ckx = yfx(yhd(cla, 0));
       }
       return ckx;
    }
    
    internal unsafe static UString* GetDefaultUStringForBucket(CatalystBucketKey* key)
    {
       if ((ckx == null))
       {
          ckx = yfx(yhd(cla, 0));
       }
       return ckx;
    }
    
    /// <summary>
    /// Value equality for occlusion groups: two attributes match when they are the same instance,
    /// or when they share both OcclusionType and GroupId.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool AreOcclusionGroupsEqual(OcclusionGroupAttribute first, OcclusionGroupAttribute second)
    {
       // Reference check first: identical instances, including both being null, count as equal
       // without reading any property.
       if ((object)first == (object)second)
       {
          return true;
       }
       // GroupId values are compared only when both are non-null and share an OcclusionType. For
       // example, two separate attributes of the same type with the same Guid are equal, while
       // null paired with any instance falls through to false.
       if ((((null != (object)first) 
                   && (null != (object)second)) 
                   && (first.OcclusionType == second.OcclusionType)))
       {
          Guid firstId = first.GroupId;
          Guid secondId = second.GroupId;
          return (firstId == secondId);
       }
       return false;
    }
    
    /// <summary>
    /// Allocates a normal GCHandle that keeps target reachable by the garbage collector. Its IntPtr
    /// is written as a 64-bit integer into the first eight bytes of the native struct, and the
    /// handle stays allocated until FreeAttributesHandle runs on this slot.
    /// </summary>
    internal unsafe static AttributesHandle* CreateAttributesHandle(AttributesHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.Attributes target)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(target))).ToInt64();
       return ((AttributesHandle*)(handle));
    }
    
    /// <summary>
    /// Copying allocates a second, independent GCHandle to the same target instead of sharing the
    /// source value. Source and copy must each be freed once, and freeing one leaves the other
    /// usable.
    /// </summary>
    [SpecialName()]
    internal unsafe static AttributesHandle* CopyAttributesHandle(AttributesHandle* handle, AttributesHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((AttributesHandle*)(handle));
    }
    
    /// <summary>
    /// Converts the stored value back to a GCHandle, frees it and zeroes the slot. Converting zero
    /// to a GCHandle throws InvalidOperationException, so a slot that has already been freed must
    /// not be freed or read again.
    /// </summary>
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeAttributesHandle(AttributesHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    /// <summary>
    /// Retargets the existing handle instead of allocating a new one. gcHandle is a struct copy,
    /// but setting Target writes through to the handle entry that the stored IntPtr refers to, so
    /// the native slot sees the new object without being rewritten.
    /// </summary>
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static AttributesHandle* SetAttributesHandleTarget(AttributesHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.Attributes target)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = target;
       return ((AttributesHandle*)(handle));
    }
    
    /// <summary>
    /// Casts the handle's target back to Attributes. A handle whose target is null returns null,
    /// and a target of another type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Attributes.Attributes GetAttributesHandleTarget(AttributesHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Attributes.Attributes)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Same storage scheme as the Attributes handles, applied to occlusion group attributes;
    /// create, copy, retarget and free follow the same ownership rules.
    /// </summary>
    internal unsafe static OcclusionHandle* CreateOcclusionHandle(OcclusionHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.OcclusionGroupAttribute target)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(target))).ToInt64();
       return ((OcclusionHandle*)(handle));
    }
    
    [SpecialName()]
    internal unsafe static OcclusionHandle* CopyOcclusionHandle(OcclusionHandle* handle, OcclusionHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((OcclusionHandle*)(handle));
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeOcclusionHandle(OcclusionHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static OcclusionHandle* SetOcclusionHandleTarget(OcclusionHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.OcclusionGroupAttribute target)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = target;
       return ((OcclusionHandle*)(handle));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Attributes.OcclusionGroupAttribute GetOcclusionHandleTarget(OcclusionHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Attributes.OcclusionGroupAttribute)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Allocates a handle whose target is null, so the slot holds a valid handle from the start.
    /// SetDepthPriorityHandleTarget can fill it later, and FreeDepthPriorityHandle must still
    /// release it even if no target was ever set.
    /// </summary>
    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal unsafe static DepthPriorityHandle* CreateEmptyDepthPriorityHandle(DepthPriorityHandle* handle)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(null))).ToInt64();
       return ((DepthPriorityHandle*)(handle));
    }
    
    internal unsafe static DepthPriorityHandle* CreateDepthPriorityHandle(DepthPriorityHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.DepthPriorityAttribute target)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(target))).ToInt64();
       return ((DepthPriorityHandle*)(handle));
    }
    
    [SpecialName()]
    internal unsafe static DepthPriorityHandle* CopyDepthPriorityHandle(DepthPriorityHandle* handle, DepthPriorityHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((DepthPriorityHandle*)(handle));
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeDepthPriorityHandle(DepthPriorityHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static DepthPriorityHandle* SetDepthPriorityHandleTarget(DepthPriorityHandle* handle, Autodesk.Catalyst.Components.Display.Attributes.DepthPriorityAttribute target)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = target;
       return ((DepthPriorityHandle*)(handle));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Attributes.DepthPriorityAttribute GetDepthPriorityHandleTarget(DepthPriorityHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Attributes.DepthPriorityAttribute)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Lets a native visitor slot exist before any BucketKeyVisitor is attached;
    /// GetBucketKeyVisitorHandleTarget returns null until SetBucketKeyVisitorHandleTarget runs.
    /// </summary>
    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal unsafe static BucketKeyVisitorHandle* CreateEmptyBucketKeyVisitorHandle(BucketKeyVisitorHandle* handle)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(null))).ToInt64();
       return ((BucketKeyVisitorHandle*)(handle));
    }
    
    internal unsafe static BucketKeyVisitorHandle* CreateBucketKeyVisitorHandle(BucketKeyVisitorHandle* handle, Autodesk.Catalyst.Components.OGSLink.BucketKeyVisitor target)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(target))).ToInt64();
       return ((BucketKeyVisitorHandle*)(handle));
    }
    
    [SpecialName()]
    internal unsafe static BucketKeyVisitorHandle* CopyBucketKeyVisitorHandle(BucketKeyVisitorHandle* handle, BucketKeyVisitorHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((BucketKeyVisitorHandle*)(handle));
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeBucketKeyVisitorHandle(BucketKeyVisitorHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static BucketKeyVisitorHandle* SetBucketKeyVisitorHandleTarget(BucketKeyVisitorHandle* handle, Autodesk.Catalyst.Components.OGSLink.BucketKeyVisitor target)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = target;
       return ((BucketKeyVisitorHandle*)(handle));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.BucketKeyVisitor GetBucketKeyVisitorHandleTarget(BucketKeyVisitorHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.OGSLink.BucketKeyVisitor)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Tree node handles are only freed, read and copied here, so the slot must already hold a
    /// handle allocated elsewhere; a zero value throws on conversion.
    /// </summary>
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeTreeNodeHandle(TreeNodeHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode GetTreeNodeHandleTarget(TreeNodeHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Allocates a fresh handle to the source's Renderer, so the copy owns its own handle and needs
    /// its own FreeRendererHandle.
    /// </summary>
    [SpecialName()]
    internal unsafe static RendererHandle* CopyRendererHandle(RendererHandle* handle, RendererHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((RendererHandle*)(handle));
    }
    
    [SpecialName()]
    internal unsafe static TreeNodeHandle* CopyTreeNodeHandle(TreeNodeHandle* handle, TreeNodeHandle* source)
    {
       IntPtr pRaw = new(*((long*)(source)));
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(((GCHandle)(pRaw)).Target))).ToInt64();
       return ((TreeNodeHandle*)(handle));
    }
    
    internal unsafe static ulong* ReturnUnsignedPointer(ulong* _Arg)
    {
       return ((ulong*)(_Arg));
    }
    
    /// <summary>
    /// Passes the primitive to ygt as a PrimitiveCore and returns the same address.
    /// ReleasePrimitiveLeaf reaches ygt through this layer, and the object and resource chains
    /// below follow the same shape with yhm and ykb.
    /// </summary>
    internal unsafe static PrimitiveBase* ReleasePrimitiveBase(PrimitiveBase* primitive)
    {
       ygt(((PrimitiveCore*)(primitive)));
       return ((PrimitiveBase*)(primitive));
    }
    
    internal unsafe static PrimitiveLeaf* ReleasePrimitiveLeaf(PrimitiveLeaf* primitive)
    {
       ReleasePrimitiveBase(((PrimitiveBase*)(primitive)));
       return ((PrimitiveLeaf*)(primitive));
    }
    
    internal unsafe static ObjectBase* ReleaseObjectBase(ObjectBase* obj)
    {
       yhm(((ObjectCore*)(obj)));
       return ((ObjectBase*)(obj));
    }
    
    internal unsafe static ObjectLeaf* ReleaseObjectLeaf(ObjectLeaf* obj)
    {
       ReleaseObjectBase(((ObjectBase*)(obj)));
       return ((ObjectLeaf*)(obj));
    }
    
    internal unsafe static int GetLodWorldIndex(CatalystLODConsolidatedWorld* world)
    {
       return cqw;
    }

    /// <summary>
    /// LOD counterpart of the cache pairs: cqu comes from yhl here, and cqs from yhk in
    /// InitializeLodCacheB.
    /// </summary>
    internal static void InitializeLodCacheA()
    {
        cqu = yhl();
    }
    
    internal static void InitializeLodCacheB()
    {
        cqs = yhk();
    }
    
    /// <summary>
    /// Tests changeType as a bit mask against the shared cqn. With cqn = 0b0101, changeType 0b0100
    /// gives true and 0b0010 gives false. A changeType of 0 always gives false, and when several
    /// bits are passed, any one that overlaps is enough.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool HasChangeFlag(uint changeType)
    {
       return ((cqn & changeType) != 0);
    }
    
    /// <summary>
    /// Shares the lazily built cqk with QueryLodInterface and GetLodInterfaceId; whichever of the
    /// three runs first builds it from yhd(cql, 0) through yfx.
    /// </summary>
    internal unsafe static UString* GetLodDefaultUString()
    {
       if ((cqk == null))
       {
          cqk = yfx(yhd(cql, 0));
       }
       return cqk;
    }
    
    /// <summary>
    /// Interface IDs are matched by pointer address, not by string content. Only an ID pointer
    /// equal to cqk returns the world itself; any other ID, even an equal string at another
    /// address, goes to yhy on the world viewed as an LODConsolidatedWorld.
    /// </summary>
    internal unsafe static void* QueryLodInterface(CatalystLODConsolidatedWorld* world, UString* interfaceID)
    {
       // cqk must exist before the comparison; otherwise a null interfaceID would match a null cqk
       // and return the world.
       if ((cqk == null))
       {
          cqk = yfx(yhd(cql, 0));
       }
       if ((((long)(cqk)) == ((long)(interfaceID))))
       {
          return ((void*)(world));
       }
       return yhy(((LODConsolidatedWorld*)(world)), interfaceID);
    }
    
    internal unsafe static UString* GetLodInterfaceId(CatalystLODConsolidatedWorld* world)
    {
       if ((cqk == null))
       {
          cqk = yfx(yhd(cql, 0));
       }
       return cqk;
    }
    
    /// <summary>
    /// Performs the same lookup as GetTreeNodeHandleTarget; a handle with a null target comes back
    /// as null.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode GetTreeNodeFromHandle(TreeNodeHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Tree-side cache pair: cvy comes from yhl here, and cvw from yhk in InitializeTreeCacheB.
    /// </summary>
    internal static void InitializeTreeCacheA()
    {
        cvy = yhl();
    }
    
    internal static void InitializeTreeCacheB()
    {
        cvw = yhk();
    }
    
    /// <summary>
    /// Builds a copy of source in a freshly allocated native block and returns it as an IClone. If
    /// the copy step throws, the block is released again.
    /// </summary>
    internal unsafe static IClone* CloneRandomSamplePattern(RandomSamplePattern2D* source)
    {
       // Allocates 16 bytes with @new; if that yields null, the method returns null without
       // calling sji.
       RandomSamplePattern2D* result = ((RandomSamplePattern2D*)(@new(((ulong)(16)))));
       Boolean addRefRetval = false;
       // addRefRetval marks that ownership of result has passed to the caller. It is set just
       // before each return, so the finally block deletes result only when sji throws.
       try
       {
          if ((result != null))
          {
             RandomSamplePattern2D* retval = sji(result, source);
             addRefRetval = true;
             return ((IClone*)(retval));
          }
          addRefRetval = true;
          return ((IClone*)(null));
       }
       finally
       {
          if ((addRefRetval == false))
          {
             @delete(((void*)(result)));
          }
       }
    }
    
    internal unsafe static EJitterMode GetRandomJitterMode(RandomSamplePattern2D* pattern)
    {
       return EJitterMode.Random;
    }
    
    internal unsafe static IClone* CloneStageRenderer(CatalystStageRenderer* source)
    {
       CatalystStageRenderer* result = ((CatalystStageRenderer*)(ykc(((ulong)(48)))));
       Boolean addRefRetval = false;
       try
       {
          if ((result != null))
          {
             CatalystStageRenderer* retval = yii(result, source);
             addRefRetval = true;
             return ((IClone*)(retval));
          }
          addRefRetval = true;
          return ((IClone*)(null));
       }
       finally
       {
          if ((addRefRetval == false))
          {
             ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ygb), ((void*)(result)));
          }
       }
    }
    
    internal unsafe static int GetStageRendererIndex(CatalystStageRenderer* renderer)
    {
       return cvl;
    }
    
    internal unsafe static UString* GetStageRendererName(CatalystStageRenderer* renderer)
    {
       return cve;
    }
    
    /// <summary>
    /// Empty renderer slot holding a null-target handle, ready for SetRendererHandleTarget; it
    /// still needs FreeRendererHandle when discarded.
    /// </summary>
    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal unsafe static RendererHandle* CreateEmptyRendererHandle(RendererHandle* handle)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(null))).ToInt64();
       return ((RendererHandle*)(handle));
    }
    
    internal unsafe static RendererHandle* CreateRendererHandle(RendererHandle* handle, Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer target)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(target))).ToInt64();
       return ((RendererHandle*)(handle));
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeRendererHandle(RendererHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    /// <summary>
    /// Unlike CopyRendererHandle, this allocates no new GCHandle. The Renderer held by source
    /// becomes the Target of handle's existing GCHandle, so both slots then refer to the same
    /// object through separate handles. handle must already hold an allocated handle, for example
    /// from CreateEmptyRendererHandle.
    /// </summary>
    internal unsafe static RendererHandle* SetRendererHandleTarget(RendererHandle* handle, RendererHandle* source)
    {
       Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer renderer = GetRendererFromHandle(source);
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = renderer;
       return ((RendererHandle*)(handle));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer GetRendererFromHandle(RendererHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer)(((GCHandle)(pRaw)).Target));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer GetRendererHandleTarget(RendererHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// DisplayList slots are created empty here and filled through SetDisplayListHandleTarget;
    /// until then GetDisplayListHandleTarget returns null.
    /// </summary>
    [DebuggerStepThrough()]
    [SecuritySafeCritical()]
    internal unsafe static DisplayListHandle* CreateEmptyDisplayListHandle(DisplayListHandle* handle)
    {
       *((long*)(handle)) = ((IntPtr)(GCHandle.Alloc(null))).ToInt64();
       return ((DisplayListHandle*)(handle));
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeDisplayListHandle(DisplayListHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static DisplayListHandle* SetDisplayListHandleTarget(DisplayListHandle* handle, Autodesk.Catalyst.Components.Display.Renderer.DisplayList target)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       GCHandle gcHandle = ((GCHandle)(pRaw));
       gcHandle.Target = target;
       return ((DisplayListHandle*)(handle));
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.Display.Renderer.DisplayList GetDisplayListHandleTarget(DisplayListHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.Display.Renderer.DisplayList)(((GCHandle)(pRaw)).Target));
    }
    
    internal unsafe static ResourceCore* ReleaseResourceCore(ResourceCore* resource)
    {
       ykb(((ResourceBase*)(resource)));
       return ((ResourceCore*)(resource));
    }
    
    internal unsafe static ResourceLeaf* ReleaseResourceLeaf(ResourceLeaf* resource)
    {
       ReleaseResourceCore(((ResourceCore*)(resource)));
       return ((ResourceLeaf*)(resource));
    }
    
    /// <summary>
    /// Display-side cache pair: cya from yhl here and cxy from yhk next. InitializeDmCacheA and B
    /// fill dmc and dma the same way.
    /// </summary>
    internal static void InitializeDisplayCacheA()
    {
        cya = yhl();
    }
    
    internal static void InitializeDisplayCacheB()
    {
        cxy = yhk();
    }
    
    internal static void InitializeDmCacheA()
    {
        dmc = yhl();
    }
    
    internal static void InitializeDmCacheB()
    {
        dma = yhk();
    }
    
    /// <summary>
    /// Counts how many of the four checks yqw, yqv, yqu and yqt on the raster's format descriptor
    /// return nonzero, giving 0 to 4. For example, if only yqw and yqt return nonzero, the result
    /// is 2. The value is a count, not a bit mask.
    /// </summary>
    internal unsafe static int GetRasterFormatFlags(IBaseRaster* pRaster)
    {
       // The descriptor is reached in two steps: yqx on the raster, then yqy on that result.
       FormatDesc* pDesc = yqy(yqx(pRaster));
       return ((((yqw(pDesc) != 0) ? 1 : 0) 
                   + (((yqv(pDesc) != 0) ? 1 : 0) 
                   + (((yqu(pDesc) != 0) ? 1 : 0) 
                   + ((yqt(pDesc) != 0) ? 1 : 0)))));
    }
    
    /// <summary>
    /// Resolves the texture's raster through yqs and counts on that raster, so a texture reports
    /// the same number as its raster.
    /// </summary>
    internal unsafe static int GetTextureFormatFlags(TextureInstance* pInstance)
    {
       return GetRasterFormatFlags(yqs(pInstance));
    }
    
    /// <summary>
    /// Delegates the copy to yqn with both sides viewed as RefCountedBase and returns target;
    /// CopyRefCountedLeaf does the same for the leaf type.
    /// </summary>
    [SpecialName()]
    internal unsafe static RefCountedHandle* CopyRefCountedHandle(RefCountedHandle* target, RefCountedHandle* source)
    {
       yqn(((RefCountedBase*)(target)), ((RefCountedBase*)(source)));
       return ((RefCountedHandle*)(target));
    }
    
    [SpecialName()]
    internal unsafe static RefCountedLeaf* CopyRefCountedLeaf(RefCountedLeaf* target, RefCountedLeaf* source)
    {
       yqn(((RefCountedBase*)(target)), ((RefCountedBase*)(source)));
       return ((RefCountedLeaf*)(target));
    }
    
    /// <summary>
    /// Stores the RenderContext address in the first eight bytes of callBegin and returns
    /// callBegin, so the call can be chained.
    /// </summary>
    internal unsafe static Autodesk.Catalyst.Components.OGSLink._CallBegin* SetCallBeginContext(Autodesk.Catalyst.Components.OGSLink._CallBegin* callBegin, RenderContext* pCtx)
    {
       *((long*)(callBegin)) = ((Int64)(pCtx));
       return ((Autodesk.Catalyst.Components.OGSLink._CallBegin*)(callBegin));
    }
    
    /// <summary>
    /// Treats two rasters as compatible when yqx, yjt and yju each return the same value for both.
    /// The &amp;&amp; chain short-circuits, so yjt and yju are not called once yqx differs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool AreRastersCompatible(IBaseRaster* target1, IBaseRaster* target2)
    {
       // The ternary produces -1 or 0, and the Byte cast turns -1 into 255, so the result is true
       // exactly when all three comparisons hold.
       return ((Byte)((((yqx(target1) == yqx(target2)) 
                   && ((yjt(target1) == yjt(target2)) 
                   && (yju(target1) == yju(target2)))) 
                   ? -1 : 0)) != 0);
    }
    
    [DebuggerStepThrough()]
    [SecurityCritical()]
    internal unsafe static void FreeBackgroundVisitorHandle(BackgroundVisitorHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       ((GCHandle)(pRaw)).Free();
       *((long*)(handle)) = 0;
    }
    
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.BackgroundVisitor GetBackgroundVisitorHandleTarget(BackgroundVisitorHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.OGSLink.BackgroundVisitor)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Same lookup as GetBackgroundVisitorHandleTarget; the handle must not have been freed, since
    /// a zeroed slot throws on conversion.
    /// </summary>
    [SecuritySafeCritical()]
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.BackgroundVisitor GetBackgroundVisitorFromHandle(BackgroundVisitorHandle* handle)
    {
       IntPtr pRaw = new(*((long*)(handle)));
       return ((Autodesk.Catalyst.Components.OGSLink.BackgroundVisitor)(((GCHandle)(pRaw)).Target));
    }
    
    /// <summary>
    /// Copies the pointer held in the first eight bytes of source into the iterator's first slot.
    /// It then passes source itself to ymy, along with the iterator viewed as _Iterator_base0.
    /// </summary>
    internal unsafe static IteratorA* CopyIteratorFromSource(IteratorSourceA* source, IteratorA* iterator)
    {
       *((long*)(iterator)) = ((Int64)(*((IteratorSourceA**)(source))));
       ymy(((_Iterator_base0*)(iterator)), ((void*)(source)));
       return ((IteratorA*)(iterator));
    }
    
    /// <summary>
    /// Reads the node address from the first eight bytes of the iterator and adds 16 bytes; for
    /// example, a stored address 0x2000 yields 0x2010, typed as an IRenderNode** slot. The sum is
    /// not checked, so the iterator must already hold a node.
    /// </summary>
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.IRenderNode** GetIteratorNodePointer(IteratorA* iterator)
    {
       return ((Autodesk.Catalyst.Components.OGSLink.IRenderNode**)(*((long*)(iterator)) + 16));
    }
    
    /// <summary>
    /// Compares only the first pointer field of each iterator. The inner ternary gives -1 when they
    /// match and the outer one inverts it, so the result is true exactly when the stored addresses
    /// differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsIteratorNotEqual(IteratorB* iterator, IteratorB* _Right)
    {
       return ((Byte)((((*((Autodesk.Catalyst.Components.OGSLink.IRenderNode***)(iterator))) 
                   == (*((Autodesk.Catalyst.Components.OGSLink.IRenderNode***)(_Right))) 
                   ? -1 : 0) == 0) ? -1 : 0) != 0);
    }
    
    internal unsafe static void ResetIteratorSource(IteratorSourceA* source)
    {
        smo(source);
    }
    
    internal unsafe static TreeStorage._Node** GetTreeNodeSlot(TreeStorage._Node* _Pnode)
    {
       return ((TreeStorage._Node**)(_Pnode));
    }
    
    /// <summary>
    /// Writes the node address first, then passes the list to ymy along with the iterator's base
    /// part; InitializeIteratorB and InitializeIteratorC use the same two steps.
    /// </summary>
    internal unsafe static IteratorA* InitializeIterator(IteratorA* iterator, TreeStorage._Node* _Pnode, TreeHead* _Plist)
    {
       *((long*)(iterator)) = ((Int64)(_Pnode));
       ymy(((_Iterator_base0*)(iterator)), ((void*)(_Plist)));
       return ((IteratorA*)(iterator));
    }
    
    /// <summary>
    /// Same arithmetic as GetIteratorNodePointer, applied to an IteratorB: stored node address plus
    /// 16 bytes.
    /// </summary>
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.IRenderNode** GetIteratorRenderNodePointer(IteratorB* iterator)
    {
       return ((Autodesk.Catalyst.Components.OGSLink.IRenderNode**)(*((long*)(iterator)) + 16));
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal unsafe static bool IsIteratorEqual(IteratorB* iterator, IteratorB* _Right)
    {
       // Equal exactly when both iterators store the same node address; IsIteratorNotEqual is its
       // negation.
       return ((Byte)((*((Autodesk.Catalyst.Components.OGSLink.IRenderNode***)(iterator)) 
                   == (*((Autodesk.Catalyst.Components.OGSLink.IRenderNode***)(_Right))) 
                   ? -1 : 0)) != 0);
    }
    
    internal unsafe static IteratorB* InitializeIteratorB(IteratorB* iterator, TreeStorage._Node* _Pnode, TreeHead* _Plist)
    {
       *((long*)(iterator)) = ((Int64)(_Pnode));
       ymy(((_Iterator_base0*)(iterator)), ((void*)(_Plist)));
       return ((IteratorB*)(iterator));
    }
    
    /// <summary>
    /// Returns the node pointer stored at the start of the iterator, as written by
    /// InitializeIteratorC.
    /// </summary>
    internal unsafe static TreeStorage._Node* GetIteratorTreeNode(IteratorC* iterator)
    {
       return *((TreeStorage._Node**)(iterator));
    }
    
    internal unsafe static IteratorC* InitializeIteratorC(IteratorC* iterator, TreeStorage._Node* _Pnode, TreeHead* _Plist)
    {
       *((long*)(iterator)) = ((Int64)(_Pnode));
       ymy(((_Iterator_base0*)(iterator)), ((void*)(_Plist)));
       return ((IteratorC*)(iterator));
    }
    
    /// <summary>
    /// Uses a temporary, so passing the same address twice leaves the byte unchanged.
    /// </summary>
    internal unsafe static void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
       sbyte _Tmp = ((sbyte)(*_Left));
       *_Left = ((sbyte)(*_Right));
       *_Right = ((sbyte)(_Tmp));
    }
    
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.tz* SetTzCallBegin(Autodesk.Catalyst.Components.OGSLink.tz* target, Autodesk.Catalyst.Components.OGSLink._CallBegin* op)
    {
       *((long*)(target)) = ((Int64)(op));
       return ((Autodesk.Catalyst.Components.OGSLink.tz*)(target));
    }
    
    internal unsafe static sbyte* ReturnSbytePointer(sbyte* _Arg)
    {
       return ((sbyte*)(_Arg));
    }
    
    internal unsafe static Autodesk.Catalyst.Components.OGSLink.IRenderNode** ReturnRenderNodePointer(Autodesk.Catalyst.Components.OGSLink.IRenderNode** _Arg)
    {
       return ((Autodesk.Catalyst.Components.OGSLink.IRenderNode**)(_Arg));
    }
    
    /// <summary>
    /// Reads the character pointer stored in the first eight bytes of the string handle;
    /// GetCStringPointer does the same.
    /// </summary>
    internal unsafe static char* GetCStringBuffer(CStringHandle* str)
    {
       return *((char**)(str));
    }
    
    /// <summary>
    /// nDestLen and nChars count 2-byte chars, so both are doubled into byte counts; a 10-char
    /// destination and 4 chars give 20 and 8 bytes. memmove_s tolerates overlapping ranges. A
    /// negative nChars turns into a huge unsigned count that exceeds the destination size.
    /// </summary>
    internal unsafe static void CopyCharsSecure(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
       memmove_s(((void*)(pchDest)), ((ulong)((nDestLen * 2))), ((void*)(pchSrc)), (((ulong)(nChars)) * 2));
    }
    
    /// <summary>
    /// Writes hr into the first four bytes of the exception object and returns the object.
    /// </summary>
    internal unsafe static CAtlException* SetCAtlExceptionHResult(CAtlException* exception, int hr)
    {
       *((int*)(exception)) = hr;
       return ((CAtlException*)(exception));
    }
    
    internal static void ThrowInvalidArgument()
    {
        spg(-2147024882);
    }
    
    /// <summary>
    /// Same byte conversion as CopyCharsSecure, but through memcpy_s, which expects the source and
    /// destination ranges not to overlap.
    /// </summary>
    internal unsafe static void CopyCharsUnchecked(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
       memcpy_s(((void*)(pchDest)), ((ulong)((nDestLen * 2))), ((void*)(pchSrc)), (((ulong)(nChars)) * 2));
    }
    
    /// <summary>
    /// Steps back 24 bytes from the character buffer the handle points at; for example, a buffer at
    /// 0x1018 yields 0x1000, read as CStringData. The handle must hold a buffer pointer, since the
    /// subtraction is not checked.
    /// </summary>
    internal unsafe static CStringData* GetCStringData(CStringHandle* str)
    {
       return ((CStringData*)(*((long*)(str)) - 24));
    }
    
    internal unsafe static char* GetCStringPointer(CStringHandle* str)
    {
       return *((char**)(str));
    }
    
    /// <summary>
    /// Fills duq from yhl; InitializeCacheB fills duo from yhk, matching the earlier Initialize
    /// pairs.
    /// </summary>
    internal static void InitializeCacheA()
    {
        duq = yhl();
    }
    
    internal static void InitializeCacheB()
    {
        duo = yhk();
    }
}
