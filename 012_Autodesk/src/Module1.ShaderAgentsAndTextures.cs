/*
 * Static helpers that let native code hold managed objects, walk native node lists and run a few
 * render-setup calculations. A managed object is held through a GCHandle whose IntPtr sits in the
 * first pointer-sized word of a small native handle struct. For each such handle type the helpers
 * allocate it (with a value or with a null target), retarget it, read its Target, and free it, in
 * that order, with Free zeroing the word last. Separate groups register shader agent ids through
 * SceneWorlds.GenShaderAgentID, move iterators over lists whose payload sits 16 bytes into each
 * node, and fill static fields in yhl/yhk pairs. Float ratios are derived from values read out of
 * an inverse projection matrix, with every zero divisor replaced by 1, and realistic-render
 * options are mapped onto RapidRT enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Display.Shaders.Highlight;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Shaders;
using OGS.Devices;
using OGS.Graphics;
using OGS.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;

internal unsafe partial class Module1
{
    /// <summary>
    /// Converts the IntPtr in the first word of handle back to a GCHandle and returns its Target
    /// cast to the list type. A handle allocated with a null target gives null, and a Target of
    /// another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSort> ReadPreSelectHighlightSortList(global::msclr.AhbHandle* handle) {
        return ((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSort>)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Fills mnt from yhl. Its partner InitializeMnr fills mnr from yhk, and every Initialize pair
    /// further down follows the same yhl/yhk split.
    /// </summary>
    internal static void InitializeMnt() {
        mnt = yhl();
    }
    
    internal static void InitializeMnr() {
        mnr = yhk();
    }
    
    /// <summary>
    /// Passes the initialization block, reinterpreted as a PointerBlock, to yty together with the
    /// color block. It then returns the same initialization pointer so calls can be chained.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.OverrideEffectInitialization* SetOverrideEffectColor(Autodesk.Catalyst.Components.OGSLink.OverrideEffectInitialization* initialization, OGS.PointerBlock* color) {
        yty(((OGS.PointerBlock*)(initialization)), color );
        return initialization;
    }
    
    /// <summary>
    /// Generates an agent id from the Highlight ShaderFactory's kUniqueIdentifier, passed by ref,
    /// and stores it in mnl. The other Register*ShaderId methods repeat this for their own factory
    /// and field.
    /// </summary>
    internal static unsafe void RegisterHighlightShaderId() {
        mnl = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier);
    }
    
    /// <summary>
    /// GCHandle.Alloc creates a normal handle to value, and its IntPtr is written into the first
    /// word of handle. The Set and Get helpers for this handle type read that word, so this call
    /// must come first; the GCHandle stays allocated until GCHandle.Free is called on it.
    /// </summary>
    internal static unsafe global::msclr.AhvHandle* AllocatePreSelectSortOldHandle(global::msclr.AhvHandle* handle, Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld value)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(value
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }

    /// <summary>
    /// Changes only the object the existing GCHandle refers to by setting Target. The IntPtr stored
    /// in handle stays the same and no new handle is allocated.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe global::msclr.AhvHandle* SetPreSelectSortOldTarget(global::msclr.AhvHandle* handle, Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld value) {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Target = value;
        return handle;
    }
    
    /// <summary>
    /// Returns the current Target cast to PreSelectHighlightSortOld. A null target gives null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld GetPreSelectSortOld(global::msclr.AhvHandle* handle) {
        return ((Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Reads the handle in exactly the same way as GetPreSelectSortOld; only the name differs.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld GetPreSelectSortOldCopy(global::msclr.AhvHandle* handle) {
        return ((Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSortOld)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    internal static void InitializeMoz() {
        moz = yhl();
    }
    
    internal static void InitializeMox() {
        mox = yhk();
    }
    
    internal static void InitializeMpy() {
        mpy = yhl();
    }
    
    internal static void InitializeMpw() {
        mpw = yhk();
    }
    
    internal static void InitializeMre() {
        mre = yhl();
    }
    
    internal static void InitializeMrc() {
        mrc = yhk();
    }
    
    internal static unsafe void RegisterIllustrationShaderId() {
        mqt = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Illustration.ShaderFactory.kUniqueIdentifier);
    }

    /// <summary>
    /// Allocates a GCHandle whose Target is null and stores its IntPtr in the first word of handle.
    /// The cast only selects the Alloc argument type; SetBaseShaderVisitorListTarget can later
    /// point the same handle at a real list without reallocating.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe global::msclr.ahg* AllocateNullHandle(global::msclr.ahg* handle)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor>)(null))
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }
    
    /// <summary>
    /// Releases the GCHandle and zeroes the stored word. After this the handle must not reach the
    /// Get or Set helpers, because converting a zero IntPtr back to a GCHandle throws
    /// InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(global::msclr.ahg* handle)
    {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        // Free runs on the copy taken out of the word, so the word is cleared only afterwards. The
        // zero then marks the handle as released.
        gcHandle.Free();
        *((void**)(handle)) = null;
    }

    /// <summary>
    /// Retargets the existing GCHandle to value. Passing null leaves the handle allocated but
    /// holding no list.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe global::msclr.ahg* SetBaseShaderVisitorListTarget(global::msclr.ahg* handle, global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor> value) {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Target = value;
        return handle;
    }
    
    /// <summary>
    /// Returns the visitor list the handle currently targets, or null if none has been set since
    /// AllocateNullHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor> GetBaseShaderVisitorList(global::msclr.ahg* handle) {
        return ((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor>)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Same read as GetBaseShaderVisitorList, returning whatever Target the handle holds.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor> GetBaseShaderVisitorListCopy(global::msclr.ahg* handle) {
        return ((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.BaseShaderVisitor>)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    internal static void InitializeMsg() {
        msg = yhl();
    }
    
    internal static void InitializeMse() {
        mse = yhk();
    }
    
    /// <summary>
    /// pId is stored in the first word of the pair and pNode in the second.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.IdNodePair* SetIdNodePair(Autodesk.Catalyst.Components.OGSLink.IdNodePair* pair, OGS.Objects.UString* pId, OGS.Objects.ISpatialNode* pNode) {
        *((OGS.Objects.UString**)(pair)) = pId;
        ((OGS.Objects.ISpatialNode**)(pair))[1] = pNode;
        return pair;
    }
    
    /// <summary>
    /// Reads back the pId word that SetIdNodePair writes first. The node pointer sits one word
    /// later.
    /// </summary>
    internal static unsafe OGS.Objects.UString* GetIdNodePairId(Autodesk.Catalyst.Components.OGSLink.IdNodePair* pair) {
        return *((OGS.Objects.UString**)(pair));
    }
    
    internal static unsafe void RegisterPositioningShaderId() {
        mry = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Positioning.ShaderFactory.kUniqueIdentifier);
    }
    
    /// <summary>
    /// Calls vyt on the positioning agent first, then passes the same agent, as its Agent base, to
    /// vke with the same draw context and world. The two calls run in this order.
    /// </summary>
    internal static unsafe void InvokePositioningShaderAgentDraw(Autodesk.Catalyst.Components.OGSLink.PositioningShaderAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Objects.IWorld* world) {
        vyt(agent);
        vke(((Autodesk.Catalyst.Components.OGSLink.Agent*)(agent)), dc, world );
    }
    
    /// <summary>
    /// Copies the container's first word into the iterator as its node pointer, then calls ymy with
    /// the container. The iterator therefore starts at whichever node that first word names.
    /// </summary>
    internal static unsafe std.bxc* CopyIteratorBase(std.ContainerAhj* _Other, std.bxc* iterator) {
        *((void**)(iterator)) = *((void**)(_Other));
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Other)) );
        return iterator;
    }
    
    /// <summary>
    /// The IdNodePair pointer lives 16 bytes past the start of the node the iterator holds. This
    /// returns that slot's address, i.e. the node address plus 16.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.IdNodePair** GetIdNodePairSlot(std.bxc* iterator) {
        return ((Autodesk.Catalyst.Components.OGSLink.IdNodePair**)((*((byte**)(iterator))) + 16));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(std.bxb* iterator, std.bxb* _Right) {
        return !(((*((void**)(iterator))) == (*((void**)(_Right)))) ? true : false);
    }
    
    /// <summary>
    /// Stores the given node as the iterator's position, then calls ymy with the list.
    /// InitializeIteratorFromNodeB and InitializeIteratorFromNodeC do the same for the bxb and bxg
    /// iterator types.
    /// </summary>
    internal static unsafe std.bxc* InitializeIteratorFromNode(std.bxc* iterator, global::std.NodeAiw._Node* _Pnode, std.aip* _Plist) {
        *((global::std.NodeAiw._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    /// <summary>
    /// Same 16-byte payload offset as GetIdNodePairSlot, applied to a bxb iterator.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.IdNodePair** GetIdNodePairSlotFromIterator(std.bxb* iterator) {
        return ((Autodesk.Catalyst.Components.OGSLink.IdNodePair**)((*((byte**)(iterator))) + 16));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(std.bxb* iterator, std.bxb* _Right) {
        return ((*((void**)(iterator))) == (*((void**)(_Right))) ? true : false);
    }
    
    internal static unsafe std.bxb* InitializeIteratorFromNodeB(std.bxb* iterator, global::std.NodeAiw._Node* _Pnode, std.aip* _Plist) {
        *((global::std.NodeAiw._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    /// <summary>
    /// Returns the raw node pointer from the iterator's first word without touching the node
    /// itself.
    /// </summary>
    internal static unsafe global::std.NodeAiw._Node* GetIteratorNode(global::std.bxg* iterator) {
        return *((global::std.NodeAiw._Node**)(iterator));
    }
    
    internal static unsafe global::std.bxg* InitializeIteratorFromNodeC(global::std.bxg* iterator, global::std.NodeAiw._Node* _Pnode, std.aip* _Plist) {
        *((global::std.NodeAiw._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    /// <summary>
    /// Returns its argument unchanged. Every Identity* helper below does the same for its own
    /// pointer type.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.IdNodePair** GetIdNodePairPointerIdentity(Autodesk.Catalyst.Components.OGSLink.IdNodePair** _Arg) {
        return _Arg;
    }
    
    internal static void InitializeMuf() {
        muf = yhl();
    }
    
    internal static void InitializeMud() {
        mud = yhk();
    }
    
    internal static unsafe void RegisterSelectionShaderId() {
        mtx = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier);
    }

    /// <summary>
    /// Builds a SelectionHighlightSort from the agent, viewed as its HighlightingShaderAgent base,
    /// and the draw context, then records renderNode on it. It is returned as a
    /// PreSelectHighlightSort, which the implicit conversion shows is one of its base types.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.PreSelectHighlightSort CreateSelectionHighlightSort(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgent* agent, Autodesk.Catalyst.Components.OGSLink.IRenderNode* renderNode, OGS.Devices.ADrawContext* ctx) {
        Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSort sort = new Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSort(((Autodesk.Catalyst.Components.OGSLink.HighlightingShaderAgent*)(agent)), ctx);
        sort.Node = renderNode;
        return sort;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DrawSelectionHighlighting(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgent* agent, OGS.Devices.ADrawContext* dc, OGS.Objects.IWorld* world, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool multiThreaded) {
        // Forwards to vkd on the Agent base with every argument unchanged. The result goes back to
        // native callers as a one-byte bool.
        return vkd(((Autodesk.Catalyst.Components.OGSLink.Agent*)(agent)), dc, world, multiThreaded );
    }
    
    /// <summary>
    /// Same allocation pattern as AllocatePreSelectSortOldHandle, here for a
    /// SelectionHighlightSort. The caller owns the new GCHandle until it is freed.
    /// </summary>
    internal static unsafe global::msclr.AhkHandle* AllocateSelectionHighlightSortHandle(global::msclr.AhkHandle* handle, Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSort value)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(value
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }
    
    internal static void InitializeMvd() {
        mvd = yhl();
    }
    
    internal static void InitializeMvb() {
        mvb = yhk();
    }
    
    internal static unsafe void RegisterSelectionShaderIdSecondary() {
        // Uses the same Selection ShaderFactory identifier as RegisterSelectionShaderId but stores
        // the generated id in muv instead of mtx.
        muv = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier);
    }
    
    /// <summary>
    /// Allocates a normal GCHandle to value and writes its IntPtr into the first word of handle.
    /// SetSelectionSortOldTarget and the two getters below rely on that word.
    /// </summary>
    internal static unsafe global::msclr.AhwHandle* AllocateSelectionSortOldHandle(global::msclr.AhwHandle* handle, Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld value)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(value
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }

    /// <summary>
    /// Retargets the existing handle without reallocating it; the stored IntPtr is unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe global::msclr.AhwHandle* SetSelectionSortOldTarget(global::msclr.AhwHandle* handle, Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld value) {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Target = value;
        return handle;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld GetSelectionSortOld(global::msclr.AhwHandle* handle) {
        return ((Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Reads the handle exactly as GetSelectionSortOld does.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld GetSelectionSortOldCopy(global::msclr.AhwHandle* handle) {
        return ((Autodesk.Catalyst.Components.OGSLink.SelectionHighlightSortOld)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    internal static void InitializeMwv() {
        mwv = yhl();
    }
    
    internal static void InitializeMwt() {
        mwt = yhk();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShaderAgentEnabled(Autodesk.Catalyst.Components.OGSLink.ShaderAgent* agent) {
        return true;
    }

    /// <summary>
    /// Returns true only when attribs is non-null, its AttributeTypes flags include
    /// Shader, and at least one of its Shader entries is a ShaderAttribute
    /// whose ShaderId equals id. Null or empty attribs gives false. The agent argument is never
    /// read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasShaderAttributeWithId(Autodesk.Catalyst.Components.OGSLink.ShaderAgent* agent, Autodesk.Catalyst.Components.Display.Attributes.Attributes attribs, ref global::System.Guid id) {
        if (null == attribs) {
            return false;
        }
        // 
        // If this isn't the correct Attribute type, nothing can be affected
        // 
        if (((Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader 
                    == (attribs.AttributeTypes & Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader)) 
                    == false)) {
            return false;
        }
        int i = 0;
        // The loop runs only when Count is positive, and Count is re-read after each entry. An
        // empty collection therefore returns false without indexing.
        if ((0 < attribs.Count)) {
            do  {
                Autodesk.Catalyst.Components.Display.Attributes.Attribute attrib = attribs[i];
                // Only entries whose own AttributeType is exactly Shader are examined. Others are
                // passed over even when the collection's combined flags include Shader.
                if (attrib.AttributeType 
                            == Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader) {
                    // 
                    // If it isn't a ShaderAttribute, it cannot be affected
                    // 
                    Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute shaderAttrib = attrib as Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute;
                    // Entries typed Shader that are not ShaderAttribute instances are
                    // skipped rather than treated as a match.
                    if ((null != shaderAttrib)) {
                        // Guid equality compares all 128 bits. The first matching entry returns at
                        // once, so later entries are not visited.
                        if ((shaderAttrib.ShaderId == id)) {
                            // 
                            // If data here, it is dirty
                            // 
                            return true;
                        }
                    }
                }
                i = (i + 1);
            } while ((i < attribs.Count));
        }
        return false;
    }
    
    internal static void InitializeMxs() {
        mxs = yhl();
    }
    
    internal static void InitializeMxq() {
        mxq = yhk();
    }
    
    internal static void InitializeMys() {
        mys = yhl();
    }
    
    internal static void InitializeMyq() {
        myq = yhk();
    }
    
    internal static unsafe void RegisterSilhouetteShaderId() {
        myh = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.Silhouette.ShaderFactory.kUniqueIdentifier);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSilhouetteShaderAgentEnabled(Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderAgent* agent) {
        return false;
    }
    
    /// <summary>
    /// Same null-target allocation as AllocateNullHandle, for a list of SilhouetteShaderVisitor.
    /// FreeSilhouetteHandle is its counterpart.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::msclr.aho* AllocateNullSilhouetteHandle(global::msclr.aho* handle)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor>)(null))
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }
    
    /// <summary>
    /// Frees the GCHandle, then zeroes the word. The Get and Set helpers must not be called on this
    /// handle afterwards.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void FreeSilhouetteHandle(global::msclr.aho* handle)
    {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Free();
        *((void**)(handle)) = null;
    }
    
    /// <summary>
    /// Retargets the silhouette handle to value; null leaves it allocated with no list.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCritical]
    internal static unsafe global::msclr.aho* SetSilhouetteVisitorListTarget(global::msclr.aho* handle, global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor> value) {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Target = value;
        return handle;
    }
    
    /// <summary>
    /// Returns the silhouette visitor list the handle targets, or null if none has been set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor> GetSilhouetteVisitorList(global::msclr.aho* handle) {
        return ((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor>)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor> GetSilhouetteVisitorListCopy(global::msclr.aho* handle) {
        return ((global::System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.SilhouetteShaderVisitor>)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    internal static void InitializeMzz() {
        mzz = yhl();
    }
    
    internal static void InitializeMzx() {
        mzx = yhk();
    }
    
    /// <summary>
    /// Same iterator helpers as the IdNodePair group, for lists of ViewportNode pointers. The node
    /// pointer is the iterator's first word and the payload sits 16 bytes into the node.
    /// </summary>
    internal static unsafe std.bxm* CopyViewportIteratorBase(std.ContainerAif* _Other, std.bxm* iterator) {
        *((void**)(iterator)) = *((void**)(_Other));
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Other)) );
        return iterator;
    }
    
    /// <summary>
    /// Returns the node address plus 16, where the ViewportNode pointer is stored.
    /// </summary>
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.ViewportNode** GetViewportNodeSlot(std.bxm* iterator) {
        return ((Autodesk.Catalyst.Components.OGSLink.ViewportNode**)((*((byte**)(iterator))) + 16));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsViewportIteratorNotEqual(std.bxl* iterator, std.bxl* _Right) {
        return !(((*((void**)(iterator))) == (*((void**)(_Right))))? true : false);
    }
    
    /// <summary>
    /// Sets the iterator's node, then calls ymy with the list, matching InitializeIteratorFromNode.
    /// </summary>
    internal static unsafe std.bxm* InitializeViewportIterator(std.bxm* iterator, global::std.NodeAix._Node* _Pnode, std.aiu* _Plist) {
        *((global::std.NodeAix._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.ViewportNode** GetViewportNodeSlotAlt(std.bxl* iterator) {
        return ((Autodesk.Catalyst.Components.OGSLink.ViewportNode**)((*((byte**)(iterator))) + 16));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsViewportIteratorEqual(std.bxl* iterator, std.bxl* _Right) {
        return ((*((void**)(iterator))) == (*((void**)(_Right))) ? true : false);
    }
    
    internal static unsafe std.bxl* InitializeViewportIteratorB(std.bxl* iterator, global::std.NodeAix._Node* _Pnode, std.aiu* _Plist) {
        *((global::std.NodeAix._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    /// <summary>
    /// Returns the node pointer held in the iterator's first word.
    /// </summary>
    internal static unsafe global::std.NodeAix._Node* GetViewportIteratorNode(global::std.bxn* iterator) {
        return *((global::std.NodeAix._Node**)(iterator));
    }
    
    internal static unsafe global::std.bxn* InitializeViewportIteratorC(global::std.bxn* iterator, global::std.NodeAix._Node* _Pnode, std.aiu* _Plist) {
        *((global::std.NodeAix._Node**)(iterator)) = _Pnode;
        ymy(((std._Iterator_base0*)(iterator)), ((void*)(_Plist)) );
        return iterator;
    }
    
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.ViewportNode** GetViewportNodeSlotIdentity(Autodesk.Catalyst.Components.OGSLink.ViewportNode** _Arg) {
        return _Arg;
    }
    
    internal static void InitializeNbu() {
        nbu = yhl();
    }
    
    internal static void InitializeNbs() {
        nbs = yhk();
    }
    
    /// <summary>
    /// Answers an interface query for the world-intersect agent. The agent returns itself for its
    /// own id and defers every other id to its AAgent base.
    /// </summary>
    internal static unsafe void* QueryWorldIntersectInterface(Autodesk.Catalyst.Components.OGSLink.WorldIntersectAgent* agent, OGS.Objects.UString* interfaceID) {
        // The id is matched against nbj by pointer identity, not by string contents. An equal
        // string held at another address falls through to ywg.
        if (((void*)(nbj) == (void*)(interfaceID))) {
            return ((void*)(agent));
        }
        else {
            // Any other id is resolved by ywg on the agent viewed as OGS.Graphics.AAgent, and
            // ywg's result is returned unchanged.
            return ywg(((OGS.Graphics.AAgent*)(agent)), interfaceID );
        }
    }
    
    internal static void InitializeNco() {
        nco = yhl();
    }
    
    internal static void InitializeNcm() {
        ncm = yhk();
    }
    
    /// <summary>
    /// Both Dispose helpers hand the buffer, reinterpreted as a NativeTrace, to yob and do nothing
    /// else.
    /// </summary>
    internal static unsafe void DisposeBufferBase(std.bxo* buffer) {
        yob(((OGS.Objects.NativeTrace*)(buffer)) );
    }
    
    internal static unsafe void DisposeBufferBaseAlt(std.bxp* buffer) {
        yob(((OGS.Objects.NativeTrace*)(buffer)) );
    }
    
    /// <summary>
    /// The three deque helpers reinterpret ContainerFi as ContainerGn and forward to wfb, wfc and
    /// wfd respectively.
    /// </summary>
    internal static unsafe void SetDequeElement(std.ContainerFi* container, std.kf* _Val) {
        wfb(((std.ContainerGn*)(container)), _Val );
    }
    
    internal static unsafe std.kf* GetDequeElement(std.ContainerFi* container) {
        return wfc(((std.ContainerGn*)(container)) );
    }
    
    internal static unsafe void ClearDeque(std.ContainerFi* container) {
        wfd(((std.ContainerGn*)(container)) );
    }
    
    /// <summary>
    /// Both Release helpers pass the iterator, viewed as _Iterator_base12, to aaku.
    /// </summary>
    internal static unsafe void ReleaseIteratorBase12(std.bxs* iterator) {
        aaku(((std._Iterator_base12*)(iterator)) );
    }
    
    internal static unsafe void ReleaseIteratorBase12Alt(std.bxt* iterator) {
        aaku(((std._Iterator_base12*)(iterator)) );
    }
    
    /// <summary>
    /// Ties the iterator to the deque through InitIteratorBase, with both viewed as their base12
    /// types.
    /// </summary>
    internal static unsafe void SetDequeContainer(std.bxt* iterator, std.ContainerGn* _Pdeque) {
        InitIteratorBase(((std._Iterator_base12*)(iterator)), ((std._Container_base12*)(_Pdeque)) );
    }
    
    internal static unsafe std.kf* IdentityElementPointer(std.kf* _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Devices.ARenderTexture** IdentityRenderTexturePointer(OGS.Devices.ARenderTexture** _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Devices.ATarget** IdentityTargetPointer(OGS.Devices.ATarget** _Arg) {
        return _Arg;
    }
    
    internal static unsafe std.kf* IdentityElementPointerAlt(std.kf* _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Devices.ATarget** IdentityTargetPointerAlt(OGS.Devices.ATarget** _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Objects.NativeTrace* IdentityBufferPointer(OGS.Objects.NativeTrace* _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Devices.ATarget** IdentityTargetPointerSecond(OGS.Devices.ATarget** _Arg) {
        return _Arg;
    }
    
    internal static unsafe OGS.Objects.NativeTrace* IdentityBufferPointerAlt(OGS.Objects.NativeTrace* _Arg) {
        return _Arg;
    }
    
    internal static unsafe AutoCam.CameraParameters* IdentityCameraParametersPointer(AutoCam.CameraParameters* _Arg) {
        return _Arg;
    }
    
    internal static void InitializeNff() {
        nff = yhl();
    }
    
    internal static void InitializeNfd() {
        nfd = yhk();
    }
    
    /// <summary>
    /// Only exact unit axes are recognised, and they are tested in the order z, y, x. Any other up
    /// vector, including a tilted or unnormalised one, falls back to PositiveZ; e.g. (0, 0, 2) or (0.7,
    /// 0.7, 0) both give PositiveZ.
    /// </summary>
    internal static Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation GetPlaneOrientation3(Autodesk.Catalyst.Components.Core.Math.Vector3d up) {
        // Because z is tested first, a vector such as (0, 1, 1) returns PositiveZ rather than
        // PositiveY.
        if ((up.z == 1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveZ;
        }
        else if ((up.z == -1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeZ;
        }
        else if ((up.y == 1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveY;
        }
        else if ((up.y == -1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeY;
        }
        else if ((up.x == 1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveX;
        }
        else if ((up.x == -1)) {
            return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeX;
        }
        // PositiveZ is also the result for an all-zero vector.
        return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveZ;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNamedEntryPresent(char* name) {
        // Passes the raw char pointer straight to wgy and returns its answer.
        return wgy(name);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnsureCapabilitiesChecked() {
        // nhb records that the check has run. Once it is set, later calls return true at once
        // without calling whb or whc again, whatever the first call returned.
        if (nhb) {
            return true;
        }
        bool retval;
        // The result is true only when whb and whc both return true. The || short-circuits, so whc
        // is not called when whb returns false. For example, whb true and whc false gives false on
        // this first call.
        if (( 
                    (whb() == false) 
                        || (whc() == false) ) 
                        == false) {
            retval = true;
        }
        else {
            retval = false;
        }
        nhb = true;
        return retval;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HandleEchoFragmentParams(Autodesk.Catalyst.Components.OGSLink.EchoFragmentParamsCallback* callback, OGS.Graphics.ScriptInterpreter* interp, OGS.Objects.UString* action, OGS.Objects.UString* name, OGS.Objects.UString* val)
    {
        return true;
    }

    /// <summary>
    /// Treats the first word of other as a pointer to a null-terminated UTF-16 string and copies
    /// its characters into a new managed string.
    /// </summary>
    internal static unsafe string ReadStringFromPointer(ATL.StringLoader* other) {
        return new string(*((char**)(other)));
    }
    
    internal static void InitializeNru() {
        nru = yhl();
    }
    
    internal static void InitializeNrs() {
        nrs = yhk();
    }
    
    internal static void InitializeNss() {
        nss = yhl();
    }
    
    internal static void InitializeNsq() {
        nsq = yhk();
    }
    
    internal static unsafe void ApplyTextureFunction(Autodesk.Catalyst.Components.OGSLink.Renderer.TextureFunction* function, OGS.oh* size, OGS.Devices.AVirtualDevice* vd) {
    }
    
    internal static unsafe void ResetTextureFunction(Autodesk.Catalyst.Components.OGSLink.Renderer.TextureFunction* function) {
    }

    /// <summary>
    /// Allocates a GCHandle with a null Bitmap target and stores its IntPtr in the first word of
    /// handle. AllocateBitmapHandle does the same with a supplied bitmap.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe global::msclr.bya* AllocateEmptyBitmapHandle(global::msclr.bya* handle)
    {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(((global::System.Drawing.Bitmap)(null))
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }

    internal static unsafe global::msclr.bya* AllocateBitmapHandle(global::msclr.bya* handle, global::System.Drawing.Bitmap value) {
        global::System.IntPtr ptr = ((global::System.IntPtr)(global::System.Runtime.InteropServices.GCHandle.Alloc(value
        )));
        *((void**)(handle)) = ((void*)(ptr));
        return handle;
    }
    
    /// <summary>
    /// Frees the bitmap GCHandle, then zeroes the word. Freeing the handle does not dispose the
    /// Bitmap it pointed to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeBitmapHandle(global::msclr.bya* handle)
    {
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Free();
        *((void**)(handle)) = null;
    }
    
    /// <summary>
    /// Reads the Bitmap held by right and retargets handle's existing GCHandle to it. Afterwards
    /// both handles reference the same Bitmap instance, and freeing either GCHandle leaves the
    /// other's target in place.
    /// </summary>
    internal static unsafe global::msclr.bya* SetBitmapHandleFromHandle(global::msclr.bya* handle, global::msclr.bya* right) {
        global::System.Drawing.Bitmap bitmap = GetBitmapFromHandleAlt(right);
        global::System.Runtime.InteropServices.GCHandle gcHandle = ((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(
        handle)))
        );
        gcHandle.Target = bitmap;
        return handle;
    }
    
    /// <summary>
    /// Returns the Bitmap the handle targets, or null for a handle made by
    /// AllocateEmptyBitmapHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Drawing.Bitmap GetBitmapFromHandle(global::msclr.bya* handle) {
        return ((global::System.Drawing.Bitmap)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Same read as GetBitmapFromHandle; SetBitmapHandleFromHandle uses this one to fetch its
    /// source.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::System.Drawing.Bitmap GetBitmapFromHandleAlt(global::msclr.bya* handle) {
        return ((global::System.Drawing.Bitmap)((global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)(*((void**)(handle))))
        .Target);
    }
    
    /// <summary>
    /// Returns |(aafu + aafv) / (aaga + aanc)|, where each sum is formed in double and narrowed to
    /// float, and a zero denominator is replaced by 1. For example, aafu 3, aafv 1, aaga 2, aanc -2
    /// gives denominator 0, divisor 1, result 4; aafu -6, aafv 0, aaga 3, aanc 0 gives |-2| = 2.
    /// </summary>
    internal static unsafe float ComputeAbsoluteProjectionRatio(OGS.Objects.SharedMatrix* invProj) {
        float result;
        float divisor;
        float denominator;
        float numerator;
        double denominatorOffset;
        double numeratorOffset = aafv(invProj);
        numerator = ((float)(aafu(invProj) 
                    + numeratorOffset));
        denominatorOffset = aanc(invProj);
        denominator = ((float)(aaga(invProj) 
                    + denominatorOffset));
        // The zero test is made on the narrowed float. A double sum too small to survive the cast
        // therefore also takes divisor 1.
        if ((denominator != 0f)) {
            divisor = denominator;
        }
        else {
            divisor = 1f;
        }
        numerator = ((float)(((double)(numerator)) 
                    / ((double)(divisor))));
        // Negating a negative value gives the absolute value. A -0 or NaN result passes through
        // unchanged, since neither is less than 0f.
        if ((numerator < 0f)) {
            result = -numerator;
        }
        else {
            result = numerator;
        }
        return result;
    }
    
    /// <summary>
    /// Offset-free variant: returns |aafu / aaga|, with a zero aaga replaced by 1. For example,
    /// aafu -5 and aaga 2 give 2.5; aafu 7 and aaga 0 give 7.
    /// </summary>
    internal static unsafe float ComputeAbsoluteScaleRatio(OGS.Objects.SharedMatrix* invProj) {
        float numerator = aafu(invProj);
        float result;
        float divisor;
        float denominator = aaga(invProj);
        if ((denominator != 0f)) {
            divisor = denominator;
        }
        else {
            divisor = 1f;
        }
        // The division is done in double and narrowed once to float before the sign is removed.
        numerator = ((float)(((double)(numerator)) 
                    / ((double)(divisor))));
        if ((numerator < 0f)) {
            result = -numerator;
        }
        else {
            result = numerator;
        }
        return result;
    }
    
    /// <summary>
    /// Computes |(aafp * (aaga + aanc) - aanb * (aafd + aafe)) / aanb² / width|. Each sum adds its
    /// own offset, aaga the aanc one as in ComputeAbsoluteProjectionRatio. A zero aanb or a zero
    /// width is replaced by 1, so the result is never a division by zero; e.g. aafp 2, second sum
    /// 3, aanb 1, first sum 4, width 2 gives |(6 - 4) / 1 / 2| = 1.
    /// </summary>
    internal static unsafe float ComputeNormalizedDeterminant(OGS.Objects.SharedMatrix* invProj, OGS.oh* targetSize) {
        float determinant;
        float pivot;
        float result;
        float widthDivisor;
        int width;
        float pivotSquared;
        double pivotValue;
        float factor;
        float secondSum;
        double secondOffset;
        float firstSum;
        // Each sum adds its offset in double and is narrowed to float before it enters the
        // products below.
        double firstOffset = aafe(invProj);
        firstSum = ((float)(aafd(invProj) 
                    + firstOffset));
        secondOffset = aanc(invProj);
        secondSum = ((float)(aaga(invProj) 
                    + secondOffset));
        factor = aafp(invProj);
        pivot = aanb(invProj);
        // Both products and their difference are computed in double from the float inputs, then
        // narrowed to float once.
        determinant = ((float)((((double)(factor)) 
                    * ((double)(secondSum))) 
                    - (((double)(pivot)) 
                    * ((double)(firstSum)))));
        // Only an exact float zero pivot is replaced by 1. A tiny nonzero pivot still divides by
        // its own square, which can make the result very large.
        if ((pivot != 0f)) {
            pivotValue = ((double)(pivot));
            pivotSquared = ((float)((pivotValue 
                        * pivotValue)));
        }
        else {
            pivotSquared = ((float)(1d));
        }
        determinant = ((float)(((double)(determinant)) 
                    / ((double)(pivotSquared))));
        // The width is the first 32-bit int of targetSize. It is converted to float for the
        // division, and 0 becomes 1.
        width = (*(((int*)(targetSize))));
        if ((width != 0)) {
            widthDivisor = width;
        }
        else {
            widthDivisor = 1f;
        }
        determinant = ((float)(((double)(determinant)) 
                    / ((double)(widthDivisor))));
        // Negation yields the absolute value, so the sign of the difference never reaches the
        // caller.
        if ((determinant < 0f)) {
            result = -determinant;
        }
        else {
            result = determinant;
        }
        return result;
    }
    
    /// <summary>
    /// Same as ComputeNormalizedDeterminant but without the aafe and aanc offsets.
    /// </summary>
    internal static unsafe float ComputeNormalizedDeterminantAlt(OGS.Objects.SharedMatrix* invProj, OGS.oh* targetSize) {
        float determinant;
        float pivot;
        float result;
        float widthDivisor;
        int width;
        float pivotSquared;
        double pivotValue;
        float factor;
        float secondValue;
        float firstValue = aafd(invProj);
        secondValue = aaga(invProj);
        factor = aafp(invProj);
        pivot = aanb(invProj);
        // For example, aafp 1, aaga 4, aanb 2, aafd 1 and width 0 give (4 - 2) / 4 / 1 = 0.5.
        determinant = ((float)((((double)(factor)) 
                    * ((double)(secondValue))) 
                    - (((double)(pivot)) 
                    * ((double)(firstValue)))));
        if ((pivot != 0f)) {
            pivotValue = ((double)(pivot));
            pivotSquared = ((float)((pivotValue 
                        * pivotValue)));
        }
        else {
            pivotSquared = ((float)(1d));
        }
        determinant = ((float)(((double)(determinant)) 
                    / ((double)(pivotSquared))));
        // As in ComputeNormalizedDeterminant, the width is the first int of targetSize, and 0 is
        // replaced by 1.
        width = (*(((int*)(targetSize))));
        if ((width != 0)) {
            widthDivisor = width;
        }
        else {
            widthDivisor = 1f;
        }
        determinant = ((float)(((double)(determinant)) 
                    / ((double)(widthDivisor))));
        if ((determinant < 0f)) {
            result = -determinant;
        }
        else {
            result = determinant;
        }
        return result;
    }
    
    internal static void InitializeNwf() {
        nwf = yhl();
    }
    
    internal static void InitializeNwd() {
        nwd = yhk();
    }
    
    internal static OGS.RapidRT.RenderSettings.EFilterType MapFilterType(Autodesk.Catalyst.Components.Display.Common.RealisticOptions.FilterType inType) {
        return OGS.RapidRT.RenderSettings.EFilterType.kBilinear;
    }
    
    internal static OGS.RapidRT.RenderSettings.EFilterType MapActiveFilterType(Autodesk.Catalyst.Components.Display.Common.RealisticOptions pOptions) {
        Autodesk.Catalyst.Components.Display.Common.RealisticOptions.FilterType activeFilterType = pOptions.ActiveFilterType;
        return OGS.RapidRT.RenderSettings.EFilterType.kBilinear;
    }

    /// <summary>
    /// Maps by the enum's integer value: 0 gives kLightingConsistent, 1 gives kExposureSwitch, and
    /// any other value keeps the initial kLightingConsistent. For example, a mode of 2 returns
    /// kLightingConsistent.
    /// </summary>
    internal static OGS.RapidRT.RenderSettings.ELightingMode MapLightingMode(Autodesk.Catalyst.Components.Display.Common.RealisticOptions.LightingMode mode) {
        OGS.RapidRT.RenderSettings.ELightingMode result = OGS.RapidRT.RenderSettings.ELightingMode.kLightingConsistent;
        int modeValue = ((int)(mode));
        if ((modeValue == 0)) {
            result = OGS.RapidRT.RenderSettings.ELightingMode.kLightingConsistent;
        }
        else if ((modeValue == 1)) {
            result = OGS.RapidRT.RenderSettings.ELightingMode.kExposureSwitch;
        }
        return result;
    }
    
    /// <summary>
    /// Applies the same mapping to pOptions.ActiveLightingMode. A null pOptions throws
    /// NullReferenceException on the property read.
    /// </summary>
    internal static OGS.RapidRT.RenderSettings.ELightingMode MapActiveLightingMode(Autodesk.Catalyst.Components.Display.Common.RealisticOptions pOptions) {
        OGS.RapidRT.RenderSettings.ELightingMode result = OGS.RapidRT.RenderSettings.ELightingMode.kLightingConsistent;
        int modeValue = ((int)(pOptions.ActiveLightingMode));
        if ((modeValue == 0)) {
            result = OGS.RapidRT.RenderSettings.ELightingMode.kLightingConsistent;
        }
        else if ((modeValue == 1)) {
            result = OGS.RapidRT.RenderSettings.ELightingMode.kExposureSwitch;
        }
        return result;
    }
}
