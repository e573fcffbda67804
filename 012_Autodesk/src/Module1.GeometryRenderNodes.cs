/*
 * Bridges managed scene objects and native render structures. A managed object is kept alive
 * behind a GCHandle whose IntPtr is written as a 64-bit value at the start of a native handle
 * slot; it is read back and cast on demand, and freed by resetting that slot to zero, so a slot
 * must be stored before it is read, retargeted or freed. The change-packet and agent-packet
 * factories reserve a native block through AllocateNative, fill it with a type-specific Init call,
 * and pass the block to DeleteNative only if that call throws. Interface queries answer with the
 * object itself when the requested ID pointer matches a known ID, and otherwise defer to a base
 * query. The other helpers forward destruction and release to base routines through pointer casts,
 * and copy three components of a point or vector into a native block.
 */
using System;

using std;
using Autodesk.Catalyst.Components.OGSLink;

internal unsafe partial class Module1
{
    /// <summary>
    /// Reinterprets the same address as its BaseAmt part and runs that destructor, so native must
    /// point at an object whose layout begins with BaseAmt.
    /// </summary>
    internal static void DisposeYbNative(ObjectYb* native)
    {
        DestructBaseAmt(((BaseAmt*)(native)));
    }
    /// <summary>
    /// Runs the BaseVb destructor on the same address; the cast does not move the pointer, so the
    /// BaseVb part must sit at offset zero of ObjectTt.
    /// </summary>
    internal static void DisposeTtNative(ObjectTt* native)
    {
        DestructBaseVb(((BaseVb*)(native)));
    }
    /// <summary>
    /// Runs the BaseVc destructor in place; no managed state is touched and the memory itself is
    /// not released here.
    /// </summary>
    internal static void DisposeTuNative(ObjectTu* native)
    {
        DestructBaseVc(((BaseVc*)(native)));
    }
    /// <summary>
    /// Resolves the Scene held by a handle slot. The slot's 64-bit value is turned back into a
    /// GCHandle and its Target is cast. If StoreXxx never filled the slot, or a Free call has since
    /// zeroed it, GCHandle.FromIntPtr gets IntPtr.Zero and throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Display.Scene.Scene GetSceneFromHandle(msclr.SceneHandle* handle)
    {
        // The slot is read as a long, so this expects the 64-bit layout written by the Store
        // methods.
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        // The explicit cast throws InvalidCastException if the handle targets an object of another
        // type; a handle whose Target is null yields null.
        return (((Autodesk.Catalyst.Components.Display.Scene.Scene)(System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Target)));
    }
    
    /// <summary>
    /// Allocates a new Normal GCHandle for value and writes its raw pointer into the slot. The
    /// handle keeps the TreeNode reachable for the garbage collector until it is freed. Calling
    /// this twice on one slot overwrites the first pointer, and the first handle can no longer be
    /// freed through this slot.
    /// </summary>
    internal static unsafe msclr.TreeNodeHandle* StoreTreeNodeHandle(msclr.TreeNodeHandle* handle, Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode value)
    {
        // GCHandle.Alloc with no type argument creates a Normal handle: the object stays alive but
        // can still move, and only the handle value is stored natively.
        System.IntPtr ptr = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(value)));
        *((long*)(handle)) = ((long)(ptr.ToPointer()));
        // The same slot pointer is returned so that the call can be chained or used as an
        // expression.
        return handle;
    }

    /// <summary>
    /// Works like StoreTreeNodeHandle but for an INodeContainer. FreeNodeContainerHandle undoes it
    /// and GetNodeContainerFromHandle reads it back.
    /// </summary>
    internal static unsafe msclr.NodeContainerHandle* StoreNodeContainerHandle(msclr.NodeContainerHandle* handle, Autodesk.Catalyst.Components.OGSLink.INodeContainer value)
    {
        System.IntPtr ptr = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(value)));
        *((long*)(handle)) = ((long)(ptr.ToPointer()));
        return handle;
    }
    /// <summary>
    /// Releases the GCHandle whose pointer sits in the slot and then zeroes the slot. After this, a
    /// Get on the slot, or a second Free, passes zero to GCHandle.FromIntPtr, which throws.
    /// DebuggerStepThrough makes the debugger step over this helper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeNodeContainerHandle(msclr.NodeContainerHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        // Free lets the container be collected once no other references remain; any copy of the
        // old pointer is no longer valid.
        System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Free();
        *((long*)(handle)) = 0;
    }
    
    /// <summary>
    /// Counterpart of StoreNodeContainerHandle: reads the slot, rebuilds the GCHandle and casts its
    /// Target to INodeContainer. The handle stays allocated; only FreeNodeContainerHandle releases
    /// it.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.INodeContainer GetNodeContainerFromHandle(msclr.NodeContainerHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        return (((Autodesk.Catalyst.Components.OGSLink.INodeContainer)(System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Target)));
    }
    
    /// <summary>
    /// Same store pattern for a MultiPassesClipped object in a ClippedTargetHandle slot;
    /// FreeMultiPassesClippedHandle is its matching release.
    /// </summary>
    internal static unsafe msclr.ClippedTargetHandle* StoreMultiPassesClippedHandle(msclr.ClippedTargetHandle* handle, Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped value)
    {
        System.IntPtr ptr = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(value)));
        *((long*)(handle)) = ((long)(ptr.ToPointer()));
        return handle;
    }
    /// <summary>
    /// Frees the MultiPassesClipped handle and writes 0 to the slot, leaving it in the state that
    /// GCHandle.FromIntPtr rejects.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeMultiPassesClippedHandle(msclr.ClippedTargetHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Free();
        *((long*)(handle)) = 0;
    }

    internal static unsafe void ApplyLineClipping(LineRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplyLineDirtyFlags(LineRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplyLineChangePacket(LineRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplyLineCamera(LineRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Builds the native change packet for a line node. AllocateNative is asked for size 200. If it
    /// returns null, null is returned without calling Init. If InitLineChangePacket throws, the
    /// finally block passes the block to DeleteNative, so the raw memory does not leak. On success,
    /// the caller receives ownership of the packet.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateLineChangePacket(LineRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        // The flag is set only after Init returns, so the finally block can tell a normal exit
        // from an exception escaping the Init call.
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            // A null allocation skips construction; packet stays null and the method returns null,
            // which callers must check.
            if (memory != null)
            {
                packet = InitLineChangePacket(memory, node);
            }
            // Reaching this line means construction finished or was skipped, so the cleanup in
            // finally must not run.
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                // Runs only on the exception path; DeleteNative receives the block through the
                // function pointer, and the exception keeps propagating afterwards.
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyPointClipping(PointRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplyPointDirtyFlags(PointRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplyPointChangePacket(PointRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplyPointCamera(PointRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Same allocate, initialise and clean-up-on-throw sequence as the line version, using
    /// InitPointChangePacket on a block of size 200.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreatePointChangePacket(PointRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitPointChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplySurfaceClipping(SurfaceRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplySurfaceDirtyFlags(SurfaceRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplySurfaceChangePacket(SurfaceRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplySurfaceCamera(SurfaceRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Surface variant of the change-packet factory; a null allocation returns null, and an
    /// exception from InitSurfaceChangePacket sends the block to DeleteNative.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateSurfaceChangePacket(SurfaceRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitSurfaceChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyTextClipping(TextRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplyTextDirtyFlags(TextRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplyTextChangePacket(TextRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplyTextCamera(TextRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Text variant: size 200, InitTextChangePacket, and DeleteNative only when construction
    /// throws.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateTextChangePacket(TextRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitTextChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyMeshClipping(MeshRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplyMeshDirtyFlags(MeshRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplyMeshChangePacket(MeshRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplyMeshCamera(MeshRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Mesh variant of the same factory; the returned pointer is the block that
    /// InitMeshChangePacket returns, viewed as an IChangePacket.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateMeshChangePacket(MeshRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitMeshChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyCurveClipping(CurveRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplyCurveDirtyFlags(CurveRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplyCurveChangePacket(CurveRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplyCurveCamera(CurveRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Curve variant: memory from AllocateNative is freed here only when InitCurveChangePacket
    /// throws; otherwise it belongs to the caller.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateCurveChangePacket(CurveRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitCurveChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplySolidClipping(SolidRenderNode* node, msclr.ClippedTargetHandle* gcMPClipped)
    {}

    internal static unsafe void ApplySolidDirtyFlags(SolidRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    internal static unsafe void ApplySolidChangePacket(SolidRenderNode* node, Autodesk.Catalyst.Components.OGSLink.IChangePacket* pChange)
    {}

    internal static unsafe void ApplySolidCamera(SolidRenderNode* node, OGS.Devices.IRenderCamera* pCam, int height, float pixelsPerPoint)
    {}

    /// <summary>
    /// Solid variant, matching the other six change-packet factories, with a block of size 200.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateSolidChangePacket(SolidRenderNode* node)
    {
        NativeChangePacket* memory = ((NativeChangePacket*)AllocateNative(((ulong)(200L))));
        bool constructed = false;
        try
        {
            NativeChangePacket* packet = null;
            if (memory != null)
            {
                packet = InitSolidChangePacket(memory, node);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    /// <summary>
    /// Stores a Scene Instance behind a new GCHandle in a PassThroughHandle slot.
    /// GetInstanceFromHandle reads it back and FreeInstanceHandle releases it.
    /// </summary>
    internal static unsafe msclr.PassThroughHandle* StoreInstanceHandle(msclr.PassThroughHandle* handle, Autodesk.Catalyst.Components.Display.Scene.Instance value)
    {
        System.IntPtr ptr = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(value)));
        *((long*)(handle)) = ((long)(ptr.ToPointer()));
        return handle;
    }
    /// <summary>
    /// Frees the Instance handle and zeroes the slot, so it must run at most once per Store.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeInstanceHandle(msclr.PassThroughHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Free();
        *((long*)(handle)) = 0;
    }

    /// <summary>
    /// Compares the interface ID by pointer identity, not by string content. A UString with equal
    /// text at a different address is not matched here, falls through to
    /// QueryMeshRenderNodeInterface, and the node pointer is reinterpreted as a MeshRenderNode for
    /// that call.
    /// </summary>
    internal static unsafe void* QueryMeshInterface(MeshNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)MeshNodeInterfaceId))
        {            return node;
        }        return QueryMeshRenderNodeInterface(((MeshRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseMeshAgent(MeshTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Builds a mesh agent packet in a block of size 224 typed as NativeAgent. A null allocation
    /// returns null, and an exception from InitMeshAgentPacket sends the block to DeleteNative.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateMeshAgentChangePacket(MeshTraversalAgent* agent)
    {
        // The agent packets request size 224, unlike the 200 used for node change packets; keep
        // this value in step with the Init routine that fills the block.
        NativeAgent* memory = ((NativeAgent*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgent* packet = null;
            if (memory != null)
            {
                packet = InitMeshAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyMeshAgentDirtyFlags(MeshTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Returns the node itself only for the exact SolidNodeInterfaceId pointer; every other ID goes
    /// to QuerySolidRenderNodeInterface on the same address.
    /// </summary>
    internal static unsafe void* QuerySolidInterface(SolidNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)SolidNodeInterfaceId))
        {            return node;
        }        return QuerySolidRenderNodeInterface(((SolidRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseSolidAgent(SolidTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// The solid agent packet uses NativeAgentExtended rather than NativeAgent; the size and the
    /// cleanup-on-throw flow are the same as for the mesh agent.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateSolidAgentChangePacket(SolidTraversalAgent* agent)
    {
        NativeAgentExtended* memory = ((NativeAgentExtended*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgentExtended* packet = null;
            if (memory != null)
            {
                packet = InitSolidAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplySolidAgentDirtyFlags(SolidTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Curve query: identity comparison against CurveNodeInterfaceId, otherwise delegation with the
    /// node reinterpreted as a CurveRenderNode.
    /// </summary>
    internal static unsafe void* QueryCurveInterface(CurveNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)CurveNodeInterfaceId))
        {            return node;
        }        return QueryCurveRenderNodeInterface(((CurveRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseCurveAgent(CurveTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Curve agent packet: NativeAgent block of size 224, filled by InitCurveAgentPacket and handed
    /// to DeleteNative only if that throws.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateCurveAgentChangePacket(CurveTraversalAgent* agent)
    {
        NativeAgent* memory = ((NativeAgent*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgent* packet = null;
            if (memory != null)
            {
                packet = InitCurveAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyCurveAgentDirtyFlags(CurveTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Point query: a match on PointNodeInterfaceId yields the node pointer, otherwise
    /// PointRenderNode handles the request.
    /// </summary>
    internal static unsafe void* QueryPointInterface(PointNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)PointNodeInterfaceId))
        {            return node;
        }        return QueryPointRenderNodeInterface(((PointRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraversePointAgent(PointTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Point agent packet, built in a NativeAgentExtended block of size 224 with the same null and
    /// exception handling.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreatePointAgentPacket(PointTraversalAgent* agent)
    {
        NativeAgentExtended* memory = ((NativeAgentExtended*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgentExtended* packet = null;
            if (memory != null)
            {
                packet = InitPointAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyPointAgentDirtyFlags(PointTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Line query: compares against LineNodeInterfaceId by address before deferring to
    /// QueryLineRenderNodeInterface.
    /// </summary>
    internal static unsafe void* QueryLineInterface(LineNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)LineNodeInterfaceId))
        {            return node;
        }        return QueryLineRenderNodeInterface(((LineRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseLineAgent(LineTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Line agent packet: NativeAgent block, InitLineAgentPacket, and DeleteNative on the failure
    /// path only.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateLineAgentPacket(LineTraversalAgent* agent)
    {
        NativeAgent* memory = ((NativeAgent*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgent* packet = null;
            if (memory != null)
            {
                packet = InitLineAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyLineAgentDirtyFlags(LineTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Surface query: the node pointer is returned for SurfaceNodeInterfaceId; other IDs fall
    /// through to the SurfaceRenderNode query.
    /// </summary>
    internal static unsafe void* QuerySurfaceInterface(SurfaceNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)SurfaceNodeInterfaceId))
        {            return node;
        }        return QuerySurfaceRenderNodeInterface(((SurfaceRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseSurfaceAgent(SurfaceTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Surface agent packet in a NativeAgentExtended block of size 224, freed here only if
    /// InitSurfaceAgentPacket throws.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateSurfaceAgentPacket(SurfaceTraversalAgent* agent)
    {
        NativeAgentExtended* memory = ((NativeAgentExtended*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgentExtended* packet = null;
            if (memory != null)
            {
                packet = InitSurfaceAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplySurfaceAgentDirtyFlags(SurfaceTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Text query: a pointer match on TextNodeInterfaceId returns the node; otherwise
    /// QueryTextRenderNodeInterface answers.
    /// </summary>
    internal static unsafe void* QueryTextInterface(TextNodeBase* node, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)TextNodeInterfaceId))
        {            return node;
        }        return QueryTextRenderNodeInterface(((TextRenderNode*)(node)), interfaceID);
    }

    internal static unsafe void TraverseTextAgent(TextTraversalAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// Text agent packet: NativeAgent block of size 224 filled by InitTextAgentPacket; a null
    /// allocation returns null.
    /// </summary>
    internal static unsafe OGS.Graphics.IChangePacket* CreateTextAgentPacket(TextTraversalAgent* agent)
    {
        NativeAgent* memory = ((NativeAgent*)AllocateNative(((ulong)(224L))));
        bool constructed = false;
        try
        {
            NativeAgent* packet = null;
            if (memory != null)
            {
                packet = InitTextAgentPacket(memory, agent);
            }
            constructed = true;
            return ((OGS.Graphics.IChangePacket*)(packet));
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(((delegate*<void*, void>)(&DeleteNative)), memory);
            }
        }
    }

    internal static unsafe void ApplyTextAgentDirtyFlags(TextTraversalAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode.DirtyFlags dirtyFlags)
    {}

    /// <summary>
    /// Reinterprets the handle address as a MeshRenderNode and runs its destructor in place. The
    /// pointer is not shifted, so the handle must address the render node itself; the memory is not
    /// released here.
    /// </summary>
    internal static unsafe void DestroyMeshNode(MeshNodeHandle* node)
    {        DestructMeshRenderNode(((MeshRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the SolidRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroySolidNode(SolidNodeHandle* node)
    {        DestructSolidRenderNode(((SolidRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the CurveRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroyCurveNode(CurveNodeHandle* node)
    {        DestructCurveRenderNode(((CurveRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the PointRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroyPointNode(PointNodeHandle* node)
    {        DestructPointRenderNode(((PointRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the LineRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroyLineNode(LineNodeHandle* node)
    {        DestructLineRenderNode(((LineRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the SurfaceRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroySurfaceNode(SurfaceNodeHandle* node)
    {        DestructSurfaceRenderNode(((SurfaceRenderNode*)(node)));
    }

    /// <summary>
    /// Runs the TextRenderNode destructor at the handle address.
    /// </summary>
    internal static unsafe void DestroyTextNode(TextNodeHandle* node)
    {        DestructTextRenderNode(((TextRenderNode*)(node)));
    }

    /// <summary>
    /// Both buffer kinds are torn down through the shared AmsBase routine, so their AmsBase part
    /// must begin at the buffer's address.
    /// </summary>
    internal static unsafe void ReleaseAmvBuffer(AmvBuffer* buffer)
    {        DestroyAms(((AmsBase*)(buffer)));
    }

    internal static unsafe void ReleaseAmwBuffer(AmwBuffer* buffer)
    {        DestroyAms(((AmsBase*)(buffer)));
    }

    /// <summary>
    /// Reads an Attributes object from its handle slot in the same way as the other Get methods; a
    /// zero slot makes GCHandle.FromIntPtr throw.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe Autodesk.Catalyst.Components.Display.Attributes.Attributes GetAttributesFromHandle(msclr.AttributesHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        return (((Autodesk.Catalyst.Components.Display.Attributes.Attributes)(System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Target)));
    }
    /// <summary>
    /// Reuses the GCHandle already in the slot and points it at a new TreeNode without allocating a
    /// new handle, so the slot value stays the same. The slot must already hold a live handle, for
    /// example one from StoreTreeNodeHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe msclr.TreeNodeHandle* SetTreeNodeHandleTarget(msclr.TreeNodeHandle* handle, Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode value)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr)));
        // Assigning Target on the rebuilt struct changes the shared handle itself, so every holder
        // of the same slot value now sees the new TreeNode.
        gcHandle.Target = ((object)(value));
        return handle;
    }

    /// <summary>
    /// Returns the Instance stored by StoreInstanceHandle; the cast fails if the slot was filled
    /// with an object of another type.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe Autodesk.Catalyst.Components.Display.Scene.Instance GetInstanceFromHandle(msclr.PassThroughHandle* handle)
    {
        System.IntPtr ptr = ((System.IntPtr)(*((long*)(handle))));
        return (((Autodesk.Catalyst.Components.Display.Scene.Instance)(System.Runtime.InteropServices.GCHandle.FromIntPtr(((System.IntPtr)(ptr))).Target)));
    }

    /// <summary>
    /// Answers with the packet itself for ChangePacketInterfaceId by address match. Otherwise it
    /// reinterprets the packet as an OGS ChangePacket and asks the base query.
    /// </summary>
    internal static unsafe void* QueryChangePacketInterface(NativeChangePacket* packet, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)ChangePacketInterfaceId))
        {            return packet;
        }        return QueryBaseChangePacketInterface(((OGS.Graphics.ChangePacket*)(packet)), interfaceID);
    }

    /// <summary>
    /// Matches ChangePacketInterfaceId like the packet query, so a NativeAgent built by the agent
    /// factories answers to that ID; other IDs go to the NativeAgentBase query.
    /// </summary>
    internal static unsafe void* QueryNativeAgentInterface(NativeAgent* agent, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)ChangePacketInterfaceId))
        {            return agent;
        }        return QueryBaseAgentInterface(((OGS.Graphics.NativeAgentBase*)(agent)), interfaceID);
    }

    /// <summary>
    /// Same as the NativeAgent query, but the fallback treats the address as a
    /// NativeAgentExtendedBase.
    /// </summary>
    internal static unsafe void* QueryNativeAgentExtendedInterface(NativeAgentExtended* agent, OGS.Objects.UString* interfaceID)
    {        if (((System.IntPtr)(interfaceID)) == ((System.IntPtr)ChangePacketInterfaceId))
        {            return agent;
        }        return QueryBaseAgentExtendedInterface(((OGS.Graphics.NativeAgentExtendedBase*)(agent)), interfaceID);
    }

    /// <summary>
    /// Releases through the shared ARenderNode routine with the fixed arguments 8192U and false.
    /// All seven Release methods in this group pass these same values, so a change to one should be
    /// weighed against the others.
    /// </summary>
    internal static unsafe void ReleaseLineRenderNode(LineRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleasePointRenderNode(PointRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleaseSurfaceRenderNode(SurfaceRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleaseTextRenderNode(TextRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleaseMeshRenderNode(MeshRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleaseCurveRenderNode(CurveRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    internal static unsafe void ReleaseSolidRenderNode(SolidRenderNode* node)
    {        ReleaseRenderNodeBase(((OGS.Graphics.ARenderNode*)(node)), 8192U, false);
    }

    /// <summary>
    /// Copies three consecutive indexer entries, starting at offset, into the block as floats. For
    /// example, offset 0 writes entries 0, 1 and 2. Any offset above 0 reads entries 1 to 3 or
    /// higher, so the Point3d indexer must accept those values. The block pointer is returned for
    /// chaining.
    /// </summary>
    internal static unsafe OGS.NativeBlock* WritePoint3dAsFloats(OGS.NativeBlock* block, ref Autodesk.Catalyst.Components.Core.Math.Point3d @in, int offset)
    {        SetFloats(block, ((float)(@in[offset])), ((float)(@in[(offset + 1)])), ((float)(@in[(offset + 2)])));        return block;
    }
    /// <summary>
    /// Double version of the point writer: the entries at offset, offset + 1 and offset + 2 are
    /// passed to SetDoubles without conversion.
    /// </summary>
    internal static unsafe OGS.DoubleBlock* WritePoint3dAsDoubles(OGS.DoubleBlock* block, ref Autodesk.Catalyst.Components.Core.Math.Point3d @in, int offset)
    {        SetDoubles(block, @in[offset], @in[(offset + 1)], @in[(offset + 2)]);        return block;
    }

    internal static unsafe void TraverseMeshNodeBase(MeshNodeBase* node, OGS.Devices.ADrawContext* dc, OGS.Graphics.TraversalState* objectState, OGS.Objects.IWorldIterator** iterator)
    {}

    /// <summary>
    /// These three helpers return their argument unchanged; they give a typed function for code
    /// that expects a pointer-to-pointer of that type.
    /// </summary>
    internal static unsafe OGS.Graphics.AAgent** PassThroughAgentPointer(OGS.Graphics.AAgent** _Arg)
    {        return _Arg;
    }
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.ShaderAgentRecord** PassThroughShaderAgentRecordPointer(Autodesk.Catalyst.Components.OGSLink.ShaderAgentRecord** _Arg)
    {        return _Arg;
    }
    internal static unsafe OGS.Objects.UString** PassThroughStringPointer(OGS.Objects.UString** _Arg)
    {        return _Arg;
    }

    /// <summary>
    /// Takes a MeshNodeBase pointer but destructs it as a MeshTraversalAgent at the same address,
    /// so it may only be given agents created as that type.
    /// </summary>
    internal static unsafe void DisposeMeshAgent(MeshNodeBase* node)
    {        DestructMeshTraversalAgent(((MeshTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a SolidTraversalAgent.
    /// </summary>
    internal static unsafe void DisposeSolidAgent(SolidNodeBase* node)
    {        DestructSolidTraversalAgent(((SolidTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a CurveTraversalAgent.
    /// </summary>
    internal static unsafe void DisposeCurveAgent(CurveNodeBase* node)
    {        DestructCurveTraversalAgent(((CurveTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a PointTraversalAgent.
    /// </summary>
    internal static unsafe void DisposePointAgent(PointNodeBase* node)
    {        DestructPointTraversalAgent(((PointTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a LineTraversalAgent.
    /// </summary>
    internal static unsafe void DisposeLineAgent(LineNodeBase* node)
    {        DestructLineTraversalAgent(((LineTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a SurfaceTraversalAgent.
    /// </summary>
    internal static unsafe void DisposeSurfaceAgent(SurfaceNodeBase* node)
    {        DestructSurfaceTraversalAgent(((SurfaceTraversalAgent*)(node)));
    }

    /// <summary>
    /// Destructs the given address as a TextTraversalAgent.
    /// </summary>
    internal static unsafe void DisposeTextAgent(TextNodeBase* node)
    {        DestructTextTraversalAgent(((TextTraversalAgent*)(node)));
    }

    /// <summary>
    /// Writes a vector's three entries from offset onward as doubles, matching
    /// WritePoint3dAsDoubles, and returns the block.
    /// </summary>
    internal static unsafe OGS.DoubleBlock* WriteVector3dAsDoubles(OGS.DoubleBlock* block, ref Autodesk.Catalyst.Components.Core.Math.Vector3d @in, int offset)
    {        SetDoubles(block, @in[offset], @in[(offset + 1)], @in[(offset + 2)]);        return block;
    }
}
