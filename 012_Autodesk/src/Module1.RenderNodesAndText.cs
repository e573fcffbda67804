/*
 * Connects managed code to native rendering and text objects through GCHandle slots, COM string,
 * variant and handle helpers, interface queries for render nodes, and factories for change packets
 * and effects. Managed objects are held in native structs as a GCHandle written as a 64-bit
 * integer: the slot is filled by an Init* or Create* method, retargeted by a Set* method, read by
 * a Get* method, and released by a Free* method that zeroes it. Each interface query compares the
 * requested id pointer with one static id and otherwise defers to a base query, giving chains such
 * as lines or triangles node to geometry node to render node. Native objects are built by
 * allocating raw memory, constructing in place and deleting that memory if construction throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using ATL;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Metrics;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.OGSLink;
using OGS;
using OGS.Devices;
using OGS.Graphics;
using OGS.Objects;
using msclr;
using std;

internal partial class Module1
{
    /// <summary>
    /// Copies three consecutive components starting at offset, each narrowed from double to float,
    /// so offset + 2 must also be a valid component index; with offset 0 it reads components 0, 1
    /// and 2.
    /// </summary>
    internal static unsafe NativeBlock* WriteVector3dToNative(NativeBlock* a, ref Vector3d @in, int offset)
    {
        SetNativeBlockVector(a, (float)@in[offset], (float)@in[offset + 1], (float)@in[offset + 2]);
        return a;
    }

    /// <summary>
    /// Each Identity* helper returns its argument unchanged, so the caller gets back exactly the
    /// pointer it passed in.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.IRenderNode** IdentityRenderNodePtrPtr(Autodesk.Catalyst.Components.OGSLink.IRenderNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe AAgent** IdentityAgentPtrPtr(AAgent** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeArray* IdentityNativeArrayHandle(NativeArray* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeList* IdentityNativeListHandle(NativeList* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* IdentityBoolPtr(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeBuffer* IdentityNativeBufferPtr(NativeBuffer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeVector* IdentityNativeVectorPtr(NativeVector* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Always destroys the contents first; bit 0 of flags also frees the memory itself. The same
    /// address is returned either way, so callers must not dereference it when bit 0 was set.
    /// </summary>
    internal static unsafe void* DestroyNativeArrayHandle(NativeArray* a, uint flags)
    {
        DestroyAms((NativeContainer*)a);
        if ((flags & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ClippedTargetHandle* InitGcHandleToNull(ClippedTargetHandle* a)
    {
        // A normal handle with a null target reserves the slot, so a later Set* call can retarget
        // it without allocating; the handle must eventually be freed, or it is never released.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)a = handle.ToInt64();
        return a;
    }

    internal static unsafe bool* IdentityBoolPointer(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeBuffer* IdentityNativeBufferPointer(NativeBuffer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeVector* IdentityNativeVectorPointer(NativeVector* _Arg)
    {
        return _Arg;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe AttributesHandle* InitAttributesHandleToNull(AttributesHandle* a)
    {
        // Same reserve-then-retarget pattern as the clipped-target handle, used here for the
        // attributes slot.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)a = handle.ToInt64();
        return a;
    }

    internal static unsafe NodeContainerHandle* CopyGcHandleTarget(NodeContainerHandle* a, NodeContainerHandle* r)
    {
        // Reads the source slot as a handle and allocates a second, independent handle to the same
        // target, so both slots keep that object alive and each must be freed separately.
        GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*)r));
        IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        *(long*)a = copy.ToInt64();
        return a;
    }

    /// <summary>
    /// Increments the node count only while performance monitoring is active; the node pointer
    /// itself is never read. The other RecordNodeInMemory* variants follow the same rule for their
    /// node types.
    /// </summary>
    internal static unsafe void RecordNodeInMemoryFk(LineRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFl(PointRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFm(SurfaceRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFn(TextRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFo(MeshRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFq(CurveRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe void RecordNodeInMemoryFr(SolidRenderNode* a)
    {
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe char* MoveCharRange(char* _First1, char* _First2, ulong _Count)
    {
        // _Count is in characters; each is two bytes, so 5 characters move 10 bytes, and memmove
        // allows the ranges to overlap.
        return (char*)memmove((void*)_First1, (void*)_First2, _Count * 2ul);
    }

    /// <summary>
    /// Copies one 16-bit code unit.
    /// </summary>
    internal static unsafe void CopyCharValue(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal static float fabsf(float _X)
    {
        // Goes through double and back; every float value survives that round trip, so the result
        // equals the float absolute value.
        return (float)Math.Abs((double)_X);
    }

    internal static float AbsValue(float _X)
    {
        return (float)Math.Abs((double)_X);
    }

    internal static unsafe IRenderEffect* CreateSolidTexEffect(SolidTexEffect* a, AVirtualDevice* device)
    {
        // Raw memory is allocated first and the effect is constructed in place; a null allocation
        // yields a null effect rather than an exception.
        SolidTexEffect* memory = (SolidTexEffect*)AllocateNativeObject(376ul);
        try
        {
            SolidTexEffect* effect = memory != null ? ConstructSolidTexEffect(memory, device) : null;
            return (IRenderEffect*)effect;
        }
        catch
        {
            // Construction threw, so the raw block is released here before the exception continues
            // upward.
            DeleteNativeObject((void*)memory);
            throw;
        }
    }

    internal static void InitTimerFrequencyLow()
    {
        timerFrequencyLow = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyHigh()
    {
        timerFrequencyHigh = GetTimerFrequencyHigh();
    }

    internal static void InitInverseTimerFrequency()
    {
        // Depends on timerFrequency having been set first; if it is still 0, 1d / 0 gives positive
        // infinity, which is then stored as a float.
        inverseTimerFrequency = (float)(1d / timerFrequency);
    }

    internal static unsafe int DeleteComCriticalSection(CComCriticalSection* a)
    {
        // Always reports 0; the critical section must not be used after this call.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    internal static unsafe char* CopyComBstr(CComBSTR* a)
    {
        char* source = *(char**)a;
        if (source == null)
        {
            return null;
        }
        // Reallocates using the source's byte length rather than its character count, so the copy
        // keeps the exact byte length; a null source yields null without allocating.
        return (char*)SysAllocStringByteLen(source, SysStringByteLen(source));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComBstrEmpty(CComBSTR* a)
    {
        // Tests only whether the stored pointer is null, so an allocated zero-length string counts
        // as not empty.
        return *(long*)a == 0L;
    }

    internal static unsafe int CopyComVariant(CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    internal static unsafe CHandle* MoveHandleFrom(CHandle* a, CHandle* h)
    {
        // Takes ownership from h: h is cleared before a receives the value, so exactly one of the
        // two holds the handle afterwards.
        void* value = *(void**)h;
        *(void**)h = null;
        *(void**)a = value;
        return a;
    }

    internal static unsafe void SetHandleValue(CHandle* a, void* h)
    {
        *(void**)a = h;
    }

    internal static unsafe void* ReleaseHandleValue(CHandle* a)
    {
        // Gives up ownership: the slot is cleared and the caller becomes responsible for the
        // returned value.
        void* value = *(void**)a;
        *(void**)a = null;
        return value;
    }

    internal static unsafe CAtlReleaseManagedClassFactories* IdentityClassFactoriesPtr(CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    internal static unsafe void RegisterFactoryCleanup()
    {
        // Registers ReleaseManagedClassFactories to run at process exit through the managed atexit
        // list.
        _atexit_m((delegate*<void>)(&ReleaseManagedClassFactories));
    }

    internal static unsafe void ClearStringPair(StringPairEntry* a)
    {
        // Each Clear* helper forwards to the destroy routine for the matching native type; the
        // cast depends on the entry sharing that type's layout.
        DestroyUStringPair((UStringPair*)a);
    }

    internal static unsafe void ClearBerValueList(ValueMap83.ValueList* a)
    {
        // The numbered value lists each pair with the native block type of the same number, so
        // value map 83 goes with native block 83.
        DestroyNativeBlock83((NativeBlock83*)a);
    }

    internal static unsafe void ClearEffectHashKey(EffectHashKeyEntry* a)
    {
        DestroyEffectHashKey((EffectHashKey*)a);
    }

    internal static unsafe void ClearEffectBufferHashKey(EffectBufferHashKeyEntry* a)
    {
        DestroyEffectBufferHashKey((EffectBufferHashKey*)a);
    }

    internal static unsafe void ClearAvrValueList(ValueMap84.ValueList* a)
    {
        DestroyNativeBlock84((NativeBlock84*)a);
    }

    internal static unsafe void ClearAyqValueList(ValueMap76.ValueList* a)
    {
        DestroyNativeBlock76((NativeBlock76*)a);
    }

    internal static unsafe void ClearBdkValueList(ValueMap82.ValueList* a)
    {
        DestroyNativeBlock82((NativeBlock82*)a);
    }

    internal static unsafe void ClearAvkValueList(ValueMap88.ValueList* a)
    {
        DestroyNativeBlock88((NativeBlock88*)a);
    }

    internal static unsafe void ClearAvmValueList(ValueMap87.ValueList* a)
    {
        DestroyNativeBlock87((NativeBlock87*)a);
    }

    internal static unsafe void ClearAvoValueList(ValueMap85.ValueList* a)
    {
        DestroyNativeBlock85((NativeBlock85*)a);
    }

    internal static unsafe void ClearAlhValueList(ValueMap77.ValueList* a)
    {
        DestroyNativeBlock77((NativeBlock77*)a);
    }

    internal static unsafe void ClearAxmValueList(ValueMap79.ValueList* a)
    {
        DestroyNativeBlock79((NativeBlock79*)a);
    }

    internal static unsafe void ClearAxoValueList(ValueMap78.ValueList* a)
    {
        DestroyNativeBlock78((NativeBlock78*)a);
    }

    internal static unsafe void ClearAzsValueList(ValueMap86.ValueList* a)
    {
        DestroyNativeBlock86((NativeBlock86*)a);
    }

    internal static unsafe void ClearBabValueList(ValueMap80.ValueList* a)
    {
        DestroyNativeBlock80((NativeBlock80*)a);
    }

    internal static unsafe void ClearBbqValueList(ValueMap81.ValueList* a)
    {
        DestroyNativeBlock81((NativeBlock81*)a);
    }

    internal static void InitTimerFrequencyA()
    {
        // Each InitTimerFrequency letter stores either the Low or the High getter's result in its
        // own static field; none depends on another having run.
        timerFrequencyA = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyB()
    {
        timerFrequencyB = GetTimerFrequencyHigh();
    }

    internal static void InitTimerFrequencyC()
    {
        timerFrequencyC = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyD()
    {
        timerFrequencyD = GetTimerFrequencyHigh();
    }

    internal static unsafe void SetRenderItemMatrix(GeometryNode.RenderItemObj* a, SharedMatrix* matrix)
    {
        // Only reinterprets the render item object as its native base type and forwards the shared
        // matrix.
        SetRenderItemMatrixNative((RenderItem*)a, matrix);
    }

    internal static unsafe void* QueryDecalRenderItemInterface(GeometryNode.DecalRenderItem* a, UString* id)
    {
        // Compares id pointers, not string contents, so only the exact static id object matches;
        // an equal string at another address falls through to the base query.
        if ((IntPtr)id == (IntPtr)decalRenderItemInterfaceId)
        {
            return (void*)a;
        }
        return QueryRenderItemInterface((RenderItem*)a, id);
    }

    internal static unsafe OGS.Graphics.IChangePacket* CreateGeometryChangePacket(GeometryNode* a)
    {
        // Same allocate, construct, delete-on-throw pattern as the effect factory, with the packet
        // built for the given geometry node.
        GeometryNodeChangePacket* memory = (GeometryNodeChangePacket*)AllocateNativeObject(216ul);
        try
        {
            GeometryNodeChangePacket* packet = memory != null ? ConstructGeometryChangePacket(memory, a) : null;
            return (OGS.Graphics.IChangePacket*)packet;
        }
        catch
        {
            DeleteNativeObject((void*)memory);
            throw;
        }
    }

    internal static unsafe void* QueryGeometryNodeInterface(GeometryNode* a, UString* interfaceID)
    {
        if ((IntPtr)interfaceID == (IntPtr)geometryNodeInterfaceId)
        {
            return (void*)a;
        }
        // A geometry node answers its own id and otherwise defers to the general render node
        // query.
        return QueryRenderNodeInterface((RenderNodeBase*)a, interfaceID);
    }

    internal static unsafe ClippedTargetHandle* SetClippedPassesHandle(ClippedTargetHandle* a, ClippedTargetHandle* r)
    {
        // The target is read from r and stored into a's existing handle, so a must already hold an
        // allocated handle; afterwards both slots refer to the same object.
        MultiPassesClipped target = GetClippedTarget(r);
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = target;
        return a;
    }

    internal static unsafe void ApplyClippedPasses(RenderNodeBase* a, ClippedTargetHandle* gcMPClipped)
    {
    }

    internal static unsafe void MarkRenderNodeDirty(RenderNodeBase* a, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {
    }

    internal static unsafe void ApplyRenderNodeChange(RenderNodeBase* a, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {
    }

    internal static unsafe void UpdateRenderNodeForCamera(RenderNodeBase* a, IRenderCamera* pCam, int height, float pixelsPerPoint)
    {
    }

    internal static unsafe OGS.Graphics.IChangePacket* CreateRenderNodeChangePacket(RenderNodeBase* a)
    {
        // Builds the generic render node change packet; if construction throws, the memory is
        // released and the exception rethrown.
        NativeChangePacket* memory = (NativeChangePacket*)AllocateNativeObject(200ul);
        try
        {
            NativeChangePacket* packet = memory != null ? ConstructRenderNodeChangePacket(memory, a) : null;
            return (OGS.Graphics.IChangePacket*)packet;
        }
        catch
        {
            DeleteNativeObject((void*)memory);
            throw;
        }
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe VisitableGeometryHandle* InitTextMeshHandleToNull(VisitableGeometryHandle* a)
    {
        // Reserves the visitable-geometry slot with a null target, so SetVisitableGeometryHandle
        // can later retarget it.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)a = handle.ToInt64();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGeometryHandle(VisitableGeometryHandle* a)
    {
        // Frees the handle and zeroes the slot; any later read of this slot fails, because a
        // handle cannot be rebuilt from zero.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    internal static unsafe VisitableGeometryHandle* SetVisitableGeometryHandle(VisitableGeometryHandle* a, VisitableGeometryHandle* r)
    {
        // Retargets a's existing handle to r's object without allocating, so both slots then refer
        // to the same geometry.
        IVisitableGeometry target = GetVisitableGeometry(r);
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = target;
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe IVisitableGeometry GetVisitableGeometry(VisitableGeometryHandle* a)
    {
        // A null target yields null; a target of another type makes the cast throw.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (IVisitableGeometry)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IVisitableGeometry GetVisitableGeometryAlt(VisitableGeometryHandle* a)
    {
        // Behaves exactly like GetVisitableGeometry.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (IVisitableGeometry)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Display.Scene.Instance GetSceneInstance(PassThroughHandle* a)
    {
        // Reads the pass-through slot and casts its target to a scene instance; the slot must hold
        // a live handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (Autodesk.Catalyst.Components.Display.Scene.Instance)handle.Target;
    }

    internal static unsafe void* QueryItemChangePacketInterface(GeometryNodeChangePacket* a, UString* interfaceID)
    {
        // A geometry node change packet answers the item change packet id and otherwise defers to
        // the base item packet query.
        if ((IntPtr)interfaceID == (IntPtr)itemChangePacketInterfaceId)
        {
            return (void*)a;
        }
        return QueryItemChangePacketBaseInterface((ItemChangePacket*)a, interfaceID);
    }

    internal static unsafe void RefreshRenderNode(RenderNodeBase* a)
    {
        // Forwards bit value 8192 with false to the native dirty-flag setter; the text node
        // variant below makes the same call.
        SetRenderNodeDirtyFlag((ARenderNode*)a, 8192u, false);
    }

    internal static unsafe void RecordRenderNodeInMemory(RenderNodeBase* a)
    {
        // Counts the generic render node under the same performance-monitoring condition as the
        // typed node counters.
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe AVertexBuffer** IdentityVertexBufferPtrPtr(AVertexBuffer** _Arg)
    {
        return _Arg;
    }

    internal static unsafe AVertexBuffer** IdentityVertexBufferPtrPtrAlt(AVertexBuffer** _Arg)
    {
        return _Arg;
    }

    internal static void InitTimerFrequencyE()
    {
        timerFrequencyE = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyF()
    {
        timerFrequencyF = GetTimerFrequencyHigh();
    }

    internal static void InitTimerFrequencyG()
    {
        timerFrequencyG = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyH()
    {
        timerFrequencyH = GetTimerFrequencyHigh();
    }

    internal static unsafe void* QueryLinesNodeInterface(LinesNode* a, UString* interfaceID)
    {
        // Lines nodes first check their own id, then geometry node, then render node, so one call
        // walks the whole chain.
        if ((IntPtr)interfaceID == (IntPtr)linesNodeInterfaceId)
        {
            return (void*)a;
        }
        return QueryGeometryNodeInterface((GeometryNode*)a, interfaceID);
    }

    internal static void InitTimerFrequencyI()
    {
        timerFrequencyI = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyJ()
    {
        timerFrequencyJ = GetTimerFrequencyHigh();
    }

    internal static Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags ConvertDirtyFlags(Autodesk.Catalyst.Components.Display.Common.DirtyFlags dcd)
    {
        // A plain numeric cast, so both enums must keep the same bit values for a flag to keep its
        // meaning.
        return (Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags)dcd;
    }

    internal static void InitTimerFrequencyK()
    {
        timerFrequencyK = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyL()
    {
        timerFrequencyL = GetTimerFrequencyHigh();
    }

    internal static unsafe void FreeBstrValue(_bstr_t* a)
    {
        // The slot holds a pointer to shared string data; nonzero data is released once and the
        // slot zeroed, so a second call does nothing.
        ulong data = (ulong)(*(long*)a);
        if (data != 0ul)
        {
            ReleaseBstrData(data);
            *(long*)a = 0L;
        }
    }

    internal static unsafe void FreeBstrValueAlt(_bstr_t* a)
    {
        // Behaves exactly like FreeBstrValue.
        ulong data = (ulong)(*(long*)a);
        if (data != 0ul)
        {
            ReleaseBstrData(data);
            *(long*)a = 0L;
        }
    }

    internal static unsafe char** GetBstrDataPointer(_bstr_t.Data_t* a)
    {
        // Reinterprets the data block, whose first field is read as the character pointer.
        return (char**)a;
    }

    internal static unsafe void* AllocateNativeBlock(ulong sz)
    {
        // Allocates sz bytes with the native allocator; the block must be released the same way.
        return @new(sz);
    }

    internal static unsafe _variant_t* InitVariant(_variant_t* a)
    {
        // VariantInit leaves the variant empty, with no value to clear.
        VariantInit((tagVARIANT*)a);
        return a;
    }

    internal static unsafe void ChangeVariantType(_variant_t* a, ushort vartype, _variant_t* pSrc)
    {
        // A null source means converting in place.
        if (pSrc == null)
        {
            pSrc = a;
        }
        // Skips the call only for an in-place conversion to the type already held (the first 16
        // bits are the type tag). A cross-copy always converts, even between equal types.
        if (a != pSrc || vartype != *(ushort*)a)
        {
            int result = VariantChangeType((tagVARIANT*)a, (tagVARIANT*)pSrc, 0, vartype);
            if (result < 0)
            {
                // A negative result is a failure code, which is raised as an error instead of
                // being returned.
                _com_issue_error(result);
            }
        }
    }

    internal static unsafe void ClearVariant(_variant_t* a)
    {
        // Releases whatever the variant holds and leaves it empty.
        VariantClear((tagVARIANT*)a);
    }

    /// <summary>
    /// Negative inputs round downward too: -0.3 with 0.5 floors -0.6 to -1 and gives -0.5. An
    /// interval of 0 divides to infinity or NaN, and the result is NaN.
    /// </summary>
    internal static float FloorToInterval(float @in, float interval)
    {
        // The input is floored to a multiple of the interval:
        // 2.7 with 0.5 gives 2.5.
        return (float)((double)floorf(@in / interval) * (double)interval);
    }

    internal static void InitTimerFrequencyM()
    {
        timerFrequencyM = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyN()
    {
        timerFrequencyN = GetTimerFrequencyHigh();
    }

    internal static unsafe void* QueryTextNodeNull(TextNodeBase* a, UString* id)
    {
        // Every id gets null, so the base text node exposes no interface through this query.
        return null;
    }

    internal static unsafe tagGLYPHSET* GetFontGlyphSet(HDC__* hdc, HFONT__* hfont)
    {
        // The font must be selected into the DC for the range query, and the previous font is put
        // back on both return paths.
        HFONT__* previousFont = (HFONT__*)SelectObject(hdc, (void*)hfont);
        // A null buffer asks only for the byte size the glyph set needs; 0 means the ranges are
        // unavailable.
        uint size = GetFontUnicodeRanges(hdc, null);
        if (size == 0u)
        {
            SelectObject(hdc, (void*)previousFont);
            return null;
        }
        tagGLYPHSET* glyphSet = (tagGLYPHSET*)AllocateNativeMemory(size);
        *(int*)glyphSet = (int)size;
        GetFontUnicodeRanges(hdc, glyphSet);
        SelectObject(hdc, (void*)previousFont);
        return glyphSet;
    }

    internal static unsafe void* QueryTextNodeInterface(TextNode* a, UString* interfaceID)
    {
        if ((IntPtr)interfaceID == (IntPtr)textNodeInterfaceId)
        {
            return (void*)a;
        }
        return QueryTextNodeBaseInterface((TextNodeBase*)a, interfaceID);
    }

    internal static unsafe int GetScreenDpiScale()
    {
        // Uses the whole-screen DC and always releases it before returning; only the first
        // capability query's value is returned.
        HDC__* dc = GetDC(null);
        int dpi = GetDeviceCaps(dc, 88);
        GetDeviceCaps(dc, 90);
        ReleaseDC(null, dc);
        return dpi;
    }

    internal static unsafe void TraverseTextNode(TextNode* a, ADrawContext* dc, TraversalState* objectState, IWorldIterator** iterator)
    {
        // The text node is prepared before the base traversal, so the base traversal sees the
        // prepared state.
        PrepareTextNodeTraversal(a);
        TraverseBaseTextNode((OGS.Text.ATextNode*)a, dc, objectState, iterator);
    }

    internal static unsafe void ApplyTextClippedPasses(TextNodeBase* a, ClippedTargetHandle* gcMPClipped)
    {
    }

    internal static unsafe void MarkTextNodeDirty(TextNodeBase* a, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {
    }

    internal static unsafe void ApplyTextNodeChange(TextNodeBase* a, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {
    }

    internal static unsafe void UpdateTextNodeForCamera(TextNodeBase* a, IRenderCamera* pCam, int height, float pixelsPerPoint)
    {
    }

    internal static unsafe OGS.Graphics.IChangePacket* CreateTextNodeChangePacket(TextNodeBase* a)
    {
        // Builds the text node change packet with the same allocate, construct, delete-on-throw
        // steps as the render node version.
        NativeChangePacket* memory = (NativeChangePacket*)AllocateNativeObject(200ul);
        try
        {
            NativeChangePacket* packet = memory != null ? ConstructTextNodeChangePacket(memory, a) : null;
            return (OGS.Graphics.IChangePacket*)packet;
        }
        catch
        {
            DeleteNativeObject((void*)memory);
            throw;
        }
    }

    internal static unsafe FontLinkPointer* InitComPointerToNull(FontLinkPointer* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe IMLangFontLink2* GetComPointerChecked(FontLinkPointer* a)
    {
        // Raises an error through _com_issue_error instead of returning null, so callers can use
        // the result directly.
        IMLangFontLink2* pointer = *(IMLangFontLink2**)a;
        if (pointer == null)
        {
            _com_issue_error(-2147467261);
        }
        return pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasComPointer(FontLinkPointer* a)
    {
        return *(long*)a != 0L;
    }

    internal static unsafe TextMeshHandle* CreateTextMeshHandle(TextMeshHandle* a, ITextMesh t)
    {
        // Allocates a handle holding t, keeping the text mesh alive until FreeTextMeshHandle
        // releases it.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)a = handle.ToInt64();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTextMeshHandle(TextMeshHandle* a)
    {
        // Frees the handle and zeroes the slot, so GetTextMesh must not be called on it
        // afterwards.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe ITextMesh GetTextMesh(TextMeshHandle* a)
    {
        // Casts the handle's target; a null target yields null, and a non-mesh target makes the
        // cast throw.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (ITextMesh)handle.Target;
    }

    internal static unsafe RichTextBoxMapHandle* CreateThreadRichTextBoxHandle(RichTextBoxMapHandle* a, Dictionary<Thread, RichTextBox> t)
    {
        // Keeps the per-thread rich text box dictionary alive while a native struct holds it;
        // FreeThreadRichTextBoxHandle must release it.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)a = handle.ToInt64();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeThreadRichTextBoxHandle(RichTextBoxMapHandle* a)
    {
        // After this the slot is zero and GetThreadRichTextBoxMap can no longer read it.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe Dictionary<Thread, RichTextBox> GetThreadRichTextBoxMap(RichTextBoxMapHandle* a)
    {
        // Returns the same dictionary object each time, so changes made through it are seen by
        // every holder of the slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        return (Dictionary<Thread, RichTextBox>)handle.Target;
    }

    internal static unsafe void RefreshTextNode(TextNodeBase* a)
    {
        SetRenderNodeDirtyFlag((ARenderNode*)a, 8192u, false);
    }

    internal static unsafe int ConvertOpenMode(NativeFileBuffer* a, int _Mode)
    {
        // Maps each input bit to an output flag: bit 1 clear gives 4, bit 2 clear adds 2, bit 8
        // adds 8, bit 4 adds 16. So 8 becomes 4|2|8 = 14, 5 becomes 2|16 = 18, and 3 becomes 0.
        int flags = (_Mode & 1) != 0 ? 0 : 4;
        if ((_Mode & 2) == 0)
        {
            flags |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            flags |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            flags |= 16;
        }
        return flags;
    }

    internal static unsafe NativeBlock* WriteVector3fToNative(NativeBlock* a, ref Vector3f @in, int offset)
    {
        // Copies three float components starting at offset without conversion, like the double
        // version apart from the narrowing.
        SetNativeBlockVector(a, @in[offset], @in[offset + 1], @in[offset + 2]);
        return a;
    }

    internal static unsafe AttributesHandle* SetAttributesHandle(AttributesHandle* a, AttributesHandle* r)
    {
        // Reads r's attributes object and retargets a's existing handle, so a must have been
        // filled by InitAttributesHandleToNull or a similar call.
        Autodesk.Catalyst.Components.Display.Attributes.Attributes target = GetAttributesHandleTarget(r);
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
        handle.Target = target;
        return a;
    }

    internal static unsafe void RecordTextNodeInMemory(TextNodeBase* a)
    {
        // Counts the text node under the same performance-monitoring condition as the render node
        // counters.
        if (ApplicationInformation.IsPerfMonActive)
        {
            ((PerformanceCounterValue)NumberOfNodesInMemory.Instance).Increment();
        }
    }

    internal static unsafe char** IdentityCharPtrPtr(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** IdentityCharPtrPtrAlt(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpBoolStruct(_Bool_struct* a)
    {
    }

    internal static unsafe NativeSequence* IdentityAcsPtr(NativeSequence* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeContainer* IdentityAmsPtr(NativeContainer* _Arg)
    {
        return _Arg;
    }

    internal static ushort GetMaxUShort()
    {
        return 65535;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareUShortValues(ushort* _Left, ushort* _Right)
    {
        // Compares the pointed-to values, not the addresses.
        return *_Left == *_Right;
    }

    internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        // Like MoveCharRange, _N counts 16-bit characters and is doubled to bytes before memmove.
        return (char*)memmove((void*)_S1, (void*)_S2, _N * 2ul);
    }

    internal static float floor(float _X)
    {
        // Forwards to floorf, so the float stays float throughout.
        return floorf(_X);
    }

    internal static void InitTimerFrequencyO()
    {
        timerFrequencyO = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyP()
    {
        timerFrequencyP = GetTimerFrequencyHigh();
    }

    internal static unsafe void* QueryTrianglesNodeInterface(TrianglesNode* a, UString* interfaceID)
    {
        if ((IntPtr)interfaceID == (IntPtr)trianglesNodeInterfaceId)
        {
            return (void*)a;
        }
        // Triangles nodes check their own id, then fall back through the geometry node query to
        // the render node query.
        return QueryGeometryNodeInterface((GeometryNode*)a, interfaceID);
    }

    internal static void InitTimerFrequencyQ()
    {
        timerFrequencyQ = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyR()
    {
        timerFrequencyR = GetTimerFrequencyHigh();
    }

    internal static unsafe void InitTwoSidedShaderAgentId()
    {
        // Computes the two-sided shader agent id once from the shader factory's identifier and
        // keeps it in a static field for later lookups.
        twoSidedShaderAgentId = SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.TwoSidedFace.ShaderFactory.kUniqueIdentifier);
    }

    internal static unsafe ISpatialNode** IdentitySpatialNodePtrPtr(ISpatialNode** _Arg)
    {
        return _Arg;
    }

    internal static void InitTimerFrequencyS()
    {
        timerFrequencyS = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyT()
    {
        timerFrequencyT = GetTimerFrequencyHigh();
    }

    internal static void InitTimerFrequencyU()
    {
        timerFrequencyU = GetTimerFrequencyLow();
    }

    internal static void InitTimerFrequencyV()
    {
        timerFrequencyV = GetTimerFrequencyHigh();
    }

    internal static unsafe void* QueryViewportNodeInterface(ViewportNode* a, UString* interfaceID)
    {
        // Same identity comparison with the operands swapped; a viewport node defers directly to
        // the render node query and skips the geometry node level.
        if ((IntPtr)viewportNodeInterfaceId == (IntPtr)interfaceID)
        {
            return (void*)a;
        }
        return QueryRenderNodeInterface((RenderNodeBase*)a, interfaceID);
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe BackgroundVisitorHandle* InitDelegateHandleToNull(BackgroundVisitorHandle* a)
    {
        // Reserves the background visitor slot with a null target, in the same pattern as the
        // other Init*ToNull helpers.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)a = handle.ToInt64();
        return a;
    }
}
