/*
 * Bridges native code and managed objects by storing the IntPtr form of a GCHandle in the first
 * pointer-sized bytes of each native handle slot. A slot is used in this order: filled by an
 * Alloc, AllocEmpty or Copy method; optionally retargeted by a Set or Assign method; read by a Get
 * or Read method; and released by the matching Free method. Alongside these, the partial class
 * holds helpers for native stage-list iterators that work on raw node addresses, static key and
 * shader agent ID initialisers, and a shader attribute lookup. It also has axis-aligned plane
 * orientation classification and helpers for the highlighting shader agent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Analyses;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.OGSLink;

internal partial class Module1
{
    /// <summary>
    /// Allocates a second, independent GCHandle to the object that the source slot refers to, and
    /// writes it into the destination slot. Both slots then own their own handle and must each be
    /// freed. Freeing one leaves the other valid. The source must hold a live handle: a zeroed slot
    /// makes GCHandle.FromIntPtr throw InvalidOperationException.
    /// </summary>
    internal static unsafe msclr.BackgroundVisitorHandle* CopyHandleTarget(msclr.BackgroundVisitorHandle* handle, msclr.BackgroundVisitorHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return handle;
    }

    /// <summary>
    /// Unlike CopyHandleTarget, this makes no new handle. The visitor is read from the source
    /// through GetBackgroundVisitorHandleTarget and becomes the new target of the handle already in
    /// the destination slot. The destination must therefore have been allocated first, even if only
    /// with a null target.
    /// </summary>
    internal static unsafe msclr.BackgroundVisitorHandle* AssignBackgroundVisitor(msclr.BackgroundVisitorHandle* handle, msclr.BackgroundVisitorHandle* source)
    {
        BackgroundVisitor visitor = GetBackgroundVisitorHandleTarget(source);
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = visitor;
        return handle;
    }

    /// <summary>
    /// A normal GCHandle keeps the viewport reachable by the garbage collector until
    /// FreeViewportHandle runs. It does not fix the object's address, so native code can only use
    /// the stored value as an opaque token and come back through GCHandle. The slot is returned so
    /// calls can be chained.
    /// </summary>
    internal static unsafe msclr.ViewportHandle* AllocViewport(msclr.ViewportHandle* handle, Viewport viewport)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(viewport));
        return handle;
    }

    internal static unsafe msclr.ViewportHandle* CopyViewportHandle(msclr.ViewportHandle* handle, msclr.ViewportHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeViewportHandle(msclr.ViewportHandle* handle)
    {
        // The slot is zeroed after Free. A second free or a later Get on the same slot then finds
        // IntPtr.Zero, and GCHandle.FromIntPtr throws InvalidOperationException instead of
        // reaching a released handle.
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    [SecuritySafeCritical]
    internal static unsafe Viewport GetViewport(msclr.ViewportHandle* handle)
    {
        // The cast yields null when the slot was allocated empty and never set. It throws
        // InvalidCastException when the slot targets any type other than Viewport.
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (Viewport)target.Target;
    }

    /// <summary>
    /// GCHandle.Alloc(null) gives a real handle with no target. SetWorlds or AssignWorlds can later
    /// retarget it without allocating, FreeWorldsHandle can release it, and GetWorlds returns null
    /// until a target is set.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe msclr.AicHandle* AllocEmptyWorlds(msclr.AicHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    internal static unsafe msclr.AicHandle* AllocWorlds(msclr.AicHandle* handle, SceneWorlds worlds)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(worlds));
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeWorldsHandle(msclr.AicHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Retargets the handle in place, so the slot must already hold a handle from AllocWorlds or
    /// AllocEmptyWorlds.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.AicHandle* SetWorlds(msclr.AicHandle* handle, SceneWorlds worlds)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = worlds;
        return handle;
    }

    /// <summary>
    /// After this call, both slots reference the same SceneWorlds object but still own separate
    /// handles. Each of those handles is freed on its own.
    /// </summary>
    internal static unsafe msclr.AicHandle* AssignWorlds(msclr.AicHandle* handle, msclr.AicHandle* source)
    {
        SceneWorlds worlds = GetWorlds(source);
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = worlds;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe SceneWorlds GetWorlds(msclr.AicHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (SceneWorlds)target.Target;
    }

    /// <summary>
    /// Follows the same protocol as the viewport slots: one Alloc matched by exactly one
    /// FreeEnvironmentInfoHandle on that slot.
    /// </summary>
    internal static unsafe msclr.EnvironmentInfoHandle* AllocEnvironmentInfo(msclr.EnvironmentInfoHandle* handle, IEnvironmentInfo info)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(info));
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEnvironmentInfoHandle(msclr.EnvironmentInfoHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Each InitKey method assigns one static field. Odd-numbered keys come from CreatePrimaryKey
    /// and even-numbered keys from CreateSecondaryKey. Until its init method has run, a field keeps
    /// its default value.
    /// </summary>
    internal static void InitKeyOne()
    {
        KeyOne = CreatePrimaryKey();
    }

    internal static void InitKeyTwo()
    {
        KeyTwo = CreateSecondaryKey();
    }

    internal static void InitKeyThree()
    {
        KeyThree = CreatePrimaryKey();
    }

    internal static void InitKeyFour()
    {
        KeyFour = CreateSecondaryKey();
    }

    internal static void InitKeyFive()
    {
        KeyFive = CreatePrimaryKey();
    }

    internal static void InitKeySix()
    {
        KeySix = CreateSecondaryKey();
    }

    internal static void InitKeySeven()
    {
        KeySeven = CreatePrimaryKey();
    }

    internal static void InitKeyEight()
    {
        KeyEight = CreateSecondaryKey();
    }

    internal static void InitKeyNine()
    {
        KeyNine = CreatePrimaryKey();
    }

    internal static void InitKeyTen()
    {
        KeyTen = CreateSecondaryKey();
    }

    /// <summary>
    /// Whatever FindAttachment returns for the bucket key type is handed back, reinterpreted as a
    /// CatalystBucketKey pointer without any conversion.
    /// </summary>
    internal static unsafe CatalystBucketKey* GetBucketKey(Agent* agent, OGS.Objects.ISpatialNode* spatialNode)
    {
        return (CatalystBucketKey*)FindAttachment((OGS.Objects.AAttachable*)spatialNode, GetBucketKeyType());
    }

    internal static void InitKeyEleven()
    {
        KeyEleven = CreatePrimaryKey();
    }

    internal static void InitKeyTwelve()
    {
        KeyTwelve = CreateSecondaryKey();
    }

    /// <summary>
    /// AllocAnalyses and AllocAnalysisRequests store their objects the same way. Each slot is
    /// released by its own Free method, exactly once.
    /// </summary>
    internal static unsafe msclr.AnalysesHandle* AllocAnalyses(msclr.AnalysesHandle* handle, Analyses analyses)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(analyses));
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAnalysesHandle(msclr.AnalysesHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    internal static unsafe msclr.AnalysisRequestsHandle* AllocAnalysisRequests(msclr.AnalysisRequestsHandle* handle, AnalysisRequests requests)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(requests));
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeAnalysisRequestsHandle(msclr.AnalysisRequestsHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Copies the first pointer-sized field of the list object into the iterator's node slot, then
    /// passes the iterator and list to AdoptContainer. The node written therefore depends on the
    /// native list layout.
    /// </summary>
    internal static unsafe std.StageListIterator* CopyListIterator(std.StageList* list, std.StageListIterator* iterator)
    {
        *(void**)iterator = *(void**)list;
        AdoptContainer((std._Iterator_base0*)iterator, list);
        return iterator;
    }

    /// <summary>
    /// Dereferences the iterator to get its node address, then returns the address 16 bytes into
    /// that node, where the AnalysisStage pointer element is stored. With 8-byte pointers, that
    /// offset skips two pointer-sized fields.
    /// </summary>
    internal static unsafe AnalysisStage** GetIteratorStages(std.StageListIterator* iterator)
    {
        return (AnalysisStage**)(*(byte**)iterator + 16);
    }

    /// <summary>
    /// Only node addresses are compared, so the container link set by AdoptContainer plays no part
    /// in the result.
    /// </summary>
    internal static unsafe bool IteratorNotEquals(std.StageIterator* iterator, std.StageIterator* right)
    {
        return *(void**)iterator != *(void**)right;
    }

    internal static unsafe void ResetList(std.StageList* list)
    {
        ClearStageList(list);
    }

    /// <summary>
    /// Reinterprets the node address as a pointer to a node pointer, so reading through the result
    /// yields the node's first pointer-sized field.
    /// </summary>
    internal static unsafe std.StageListTypes._Node** NodeAsPointer(std.StageListTypes._Node* node)
    {
        return (std.StageListTypes._Node**)node;
    }

    /// <summary>
    /// Writes the node address first and then calls AdoptContainer. InitIterator and
    /// InitConstIterator do the same for their iterator types, so all three leave the node at
    /// offset zero, which is where IteratorEquals and GetIteratorNode read it.
    /// </summary>
    internal static unsafe std.StageListIterator* InitIteratorAtNode(std.StageListIterator* iterator, std.StageListTypes._Node* node, std.StageListValue* list)
    {
        *(std.StageListTypes._Node**)iterator = node;
        AdoptContainer((std._Iterator_base0*)iterator, list);
        return iterator;
    }

    /// <summary>
    /// Uses the same 16-byte offset as GetIteratorStages, applied to the plain iterator type.
    /// </summary>
    internal static unsafe AnalysisStage** GetStagesFromIterator(std.StageIterator* iterator)
    {
        return (AnalysisStage**)(*(byte**)iterator + 16);
    }

    internal static unsafe bool IteratorEquals(std.StageIterator* iterator, std.StageIterator* right)
    {
        return *(void**)iterator == *(void**)right;
    }

    internal static unsafe std.StageIterator* InitIterator(std.StageIterator* iterator, std.StageListTypes._Node* node, std.StageListValue* list)
    {
        *(std.StageListTypes._Node**)iterator = node;
        AdoptContainer((std._Iterator_base0*)iterator, list);
        return iterator;
    }

    internal static unsafe std.StageListTypes._Node* GetIteratorNode(std.StageConstIterator* iterator)
    {
        return *(std.StageListTypes._Node**)iterator;
    }

    internal static unsafe std.StageConstIterator* InitConstIterator(std.StageConstIterator* iterator, std.StageListTypes._Node* node, std.StageListValue* list)
    {
        *(std.StageListTypes._Node**)iterator = node;
        AdoptContainer((std._Iterator_base0*)iterator, list);
        return iterator;
    }

    /// <summary>
    /// Returns its argument unchanged; each Identity helper below does the same for its own pointer
    /// type.
    /// </summary>
    internal static unsafe AnalysisStage** IdentityStages(AnalysisStage** stages)
    {
        return stages;
    }

    internal static void InitKeyThirteen()
    {
        KeyThirteen = CreatePrimaryKey();
    }

    internal static void InitKeyFourteen()
    {
        KeyFourteen = CreateSecondaryKey();
    }

    internal static unsafe void ApplyAmbientOcclusion(AmbientOcclusionShaderAgent* agent, RenderContext* context)
    {
    }

    /// <summary>
    /// The shader agent ID comes from the factory GUID through SceneWorlds.GenShaderAgentID.
    /// AmbientOcclusionShaderId holds its default value until this runs. The other Init…ShaderId
    /// methods follow the same pattern for their factories.
    /// </summary>
    internal static void InitAmbientOcclusionShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.AmbientOcclusion.ShaderFactory.kUniqueIdentifier;
        AmbientOcclusionShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe msclr.SortListHandle* AllocEmptySortList(msclr.SortListHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSortListHandle(msclr.SortListHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Stores the list reference as the handle's target, so later changes made to that list are
    /// visible through GetSortList and ReadSortList.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.SortListHandle* SetSortList(msclr.SortListHandle* handle, List<AmbientOcclusionSort> sorts)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = sorts;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe List<AmbientOcclusionSort> GetSortList(msclr.SortListHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (List<AmbientOcclusionSort>)target.Target;
    }

    /// <summary>
    /// Reads the slot exactly as GetSortList does.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<AmbientOcclusionSort> ReadSortList(msclr.SortListHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (List<AmbientOcclusionSort>)target.Target;
    }

    internal static void InitKeyFifteen()
    {
        KeyFifteen = CreatePrimaryKey();
    }

    internal static void InitKeySixteen()
    {
        KeySixteen = CreateSecondaryKey();
    }

    /// <summary>
    /// Returns null for a slot whose handle targets null. A target of any type other than
    /// List&lt;AttributeVisitor&gt; throws InvalidCastException; ReadAttributeVisitors behaves the
    /// same.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<AttributeVisitor> GetAttributeVisitors(msclr.NullHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (List<AttributeVisitor>)target.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe List<AttributeVisitor> ReadAttributeVisitors(msclr.NullHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (List<AttributeVisitor>)target.Target;
    }

    internal static void InitKeySeventeen()
    {
        KeySeventeen = CreatePrimaryKey();
    }

    internal static void InitKeyEighteen()
    {
        KeyEighteen = CreateSecondaryKey();
    }

    /// <summary>
    /// Forwards to FreeBuffer through a cast to the base container type.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.BufferContainer* buffer)
    {
        FreeBuffer((std.BufferContainerBase*)buffer);
    }

    internal static unsafe ShaderAttribute FindShaderAttribute(CappingAgent* agent, Attributes attributes, ref Guid id)
    {
        // Testing the flag on the whole collection lets the loop be skipped when no shader
        // attribute is flagged. Otherwise entries are scanned in index order, and the first
        // ShaderAttribute whose ShaderId equals id is returned. For example, with entries
        // [material, shader A, shader B] and id B, the third entry is returned.
        if ((attributes.AttributeTypes & Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader) == Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                var attribute = attributes[i];
                if (attribute.AttributeType == Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.Shader)
                {
                    // An entry that reports the Shader type but is not a ShaderAttribute becomes
                    // null here and is skipped.
                    ShaderAttribute shader = attribute as ShaderAttribute;
                    if (shader != null && shader.ShaderId == id)
                    {
                        return shader;
                    }
                }
            }
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreePlaneHandle(msclr.PlaneHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Plane is used as a pointer type, so it is a value type. AllocPlaneHandle therefore boxes a
    /// copy, and this cast unboxes another copy: edits to the returned value do not reach the
    /// stored box. A null target makes the unboxing throw NullReferenceException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Plane GetPlane(msclr.PlaneHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (Plane)target.Target;
    }

    internal static unsafe msclr.HatchingHandle* AllocHatchingContext(msclr.HatchingHandle* handle, HatchingStyleContext context)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(context));
        return handle;
    }

    internal static unsafe msclr.HatchingHandle* CopyHatchingHandle(msclr.HatchingHandle* handle, msclr.HatchingHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHatchingHandle(msclr.HatchingHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Free();
        *(IntPtr*)handle = IntPtr.Zero;
    }

    /// <summary>
    /// Retargets the handle already in the slot with no new allocation. The slot needs a prior
    /// AllocHatchingContext or AllocEmptyHatchingContext.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe msclr.HatchingHandle* SetHatchingContext(msclr.HatchingHandle* handle, HatchingStyleContext context)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = context;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe HatchingStyleContext GetHatchingContext(msclr.HatchingHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (HatchingStyleContext)target.Target;
    }

    /// <summary>
    /// Builds the pair from key and handle slot in caller-provided storage through ConstructPair,
    /// and returns that same address.
    /// </summary>
    internal static unsafe std.HatchingPair* EmplaceHatchingPair(std.HatchingPair* pair, std.HatchingKey* key, msclr.HatchingHandle* value)
    {
        ConstructPair((std.HatchingPairBase*)pair, key, value);
        return pair;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe msclr.HatchingHandle* AllocEmptyHatchingContext(msclr.HatchingHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// The new handle targets the same boxed Plane as the source, so both slots share one box while
    /// each owns its own handle.
    /// </summary>
    internal static unsafe msclr.PlaneHandle* CopyPlaneHandle(msclr.PlaneHandle* handle, msclr.PlaneHandle* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*(IntPtr*)source);
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return handle;
    }

    /// <summary>
    /// Orders first by x, then by y, both ascending. When x and y tie, it returns true when first.z
    /// is greater. Example: (1,2,5) against (1,2,3) returns true; (1,3,0) against (1,2,9) returns
    /// false.
    /// </summary>
    internal static bool IsPointLess(ref Point3d first, ref Point3d second)
    {
        if (first.x < second.x)
        {
            return true;
        }
        if (first.x == second.x)
        {
            if (first.y < second.y || (first.y == second.y && first.z > second.z))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same comparison rule as IsPointLess, applied to vectors.
    /// </summary>
    internal static bool IsVectorLess(ref Vector3d first, ref Vector3d second)
    {
        if (first.x < second.x)
        {
            return true;
        }
        if (first.x == second.x)
        {
            if (first.y < second.y || (first.y == second.y && first.z > second.z))
            {
                return true;
            }
        }
        return false;
    }

    internal static unsafe msclr.HatchingHandle* IdentityHatchingHandle(msclr.HatchingHandle* handle)
    {
        return handle;
    }

    internal static unsafe OGS.Objects.ObjectHandle* IdentityObjectHandle(OGS.Objects.ObjectHandle* handle)
    {
        return handle;
    }

    internal static unsafe Plane* IdentityPlanePointer(Plane* plane)
    {
        return plane;
    }

    internal static unsafe std.HatchingPair* IdentityPairPointer(std.HatchingPair* pair)
    {
        return pair;
    }

    internal static unsafe std.HatchingRef* IdentityRefPointer(std.HatchingRef* reference)
    {
        return reference;
    }

    /// <summary>
    /// GCHandle.Alloc boxes a copy of the plane, so later changes to the caller's variable do not
    /// reach the slot.
    /// </summary>
    internal static unsafe msclr.PlaneHandle* AllocPlaneHandle(msclr.PlaneHandle* handle, Plane plane)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(plane));
        return handle;
    }

    internal static unsafe std.HatchingRef* IdentityRefPointerB(std.HatchingRef* reference)
    {
        return reference;
    }

    internal static unsafe std.HatchingKey* IdentityValuePointer(std.HatchingKey* key)
    {
        return key;
    }

    internal static void InitKeyNineteen()
    {
        KeyNineteen = CreatePrimaryKey();
    }

    internal static void InitKeyTwenty()
    {
        KeyTwenty = CreateSecondaryKey();
    }

    internal static void InitEdgeCompositeShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite.ShaderFactory.kUniqueIdentifier;
        EdgeCompositeShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    internal static void InitKeyTwentyOne()
    {
        KeyTwentyOne = CreatePrimaryKey();
    }

    internal static void InitKeyTwentyTwo()
    {
        KeyTwentyTwo = CreateSecondaryKey();
    }

    internal static void InitKeyTwentyThree()
    {
        KeyTwentyThree = CreatePrimaryKey();
    }

    internal static void InitKeyTwentyFour()
    {
        KeyTwentyFour = CreateSecondaryKey();
    }

    internal static void InitFlatShadedShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.FlatShaded.ShaderFactory.kUniqueIdentifier;
        FlatShadedShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    internal static void InitKeyTwentyFive()
    {
        KeyTwentyFive = CreatePrimaryKey();
    }

    internal static void InitKeyTwentySix()
    {
        KeyTwentySix = CreateSecondaryKey();
    }

    /// <summary>
    /// Always returns true; the agent is not read.
    /// </summary>
    internal static unsafe bool ShouldRenderFloorReflection(FloorReflectionShaderAgent* agent)
    {
        return true;
    }

    /// <summary>
    /// Components are checked for exact equality in the order z, y, x, and the first match wins.
    /// Example: (0,0,-1) gives NegativeZ. A vector that is not exactly axis-aligned, such as
    /// (0,0.707,0.707), matches none of the checks and falls back to PositiveZ.
    /// </summary>
    internal static FloorEffectsUtility.PlaneOrientation GetPlaneOrientation2(Vector3d up)
    {
        if (up.z == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveZ;
        }
        if (up.z == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeZ;
        }
        if (up.y == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveY;
        }
        if (up.y == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeY;
        }
        if (up.x == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveX;
        }
        if (up.x == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeX;
        }
        return FloorEffectsUtility.PlaneOrientation.PositiveZ;
    }

    internal static void InitFloorReflectionShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.FloorReflection.ShaderFactory.kUniqueIdentifier;
        FloorReflectionShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe msclr.SceneHandle* AllocEmptyScene(msclr.SceneHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe msclr.SceneHandle* SetScene(msclr.SceneHandle* handle, Scene scene)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = scene;
        return handle;
    }

    /// <summary>
    /// Releases through ReleaseGraphicsLevel, which in turn calls ReleaseGraphicsBase. Each step
    /// returns its own pointer so the chain can continue.
    /// </summary>
    internal static unsafe OGS.GraphicsHandle* ReleaseGraphicsHandle(OGS.GraphicsHandle* handle)
    {
        ReleaseGraphicsLevel((OGS.GraphicsLevel*)handle);
        return handle;
    }

    internal static unsafe OGS.GraphicsLevel* ReleaseGraphicsLevel(OGS.GraphicsLevel* level)
    {
        ReleaseGraphicsBase((OGS.GraphicsBase*)level);
        return level;
    }

    /// <summary>
    /// Follows Math.Abs: NaN stays NaN, and -0.0 gives 0.0.
    /// </summary>
    internal static double AbsValue(double value)
    {
        return System.Math.Abs(value);
    }

    internal static void InitKeyTwentySeven()
    {
        KeyTwentySeven = CreatePrimaryKey();
    }

    internal static void InitKeyTwentyEight()
    {
        KeyTwentyEight = CreateSecondaryKey();
    }

    /// <summary>
    /// Always returns true; the agent is not read.
    /// </summary>
    internal static unsafe bool ShouldRenderFloorShadows(FloorShadowsShaderAgent* agent)
    {
        return true;
    }

    /// <summary>
    /// Same exact-match order and PositiveZ fallback as GetPlaneOrientation2.
    /// </summary>
    internal static FloorEffectsUtility.PlaneOrientation GetShadowPlaneOrientation(Vector3d up)
    {
        if (up.z == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveZ;
        }
        if (up.z == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeZ;
        }
        if (up.y == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveY;
        }
        if (up.y == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeY;
        }
        if (up.x == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveX;
        }
        if (up.x == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeX;
        }
        return FloorEffectsUtility.PlaneOrientation.PositiveZ;
    }

    internal static void InitFloorShadowShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.FloorShadow.ShaderFactory.kUniqueIdentifier;
        FloorShadowShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    internal static void InitKeyTwentyNine()
    {
        KeyTwentyNine = CreatePrimaryKey();
    }

    internal static void InitKeyThirty()
    {
        KeyThirty = CreateSecondaryKey();
    }

    internal static void InitGrayscaleShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.Grayscale.ShaderFactory.kUniqueIdentifier;
        GrayscaleShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    internal static void InitKeyThirtyOne()
    {
        KeyThirtyOne = CreatePrimaryKey();
    }

    internal static void InitKeyThirtyTwo()
    {
        KeyThirtyTwo = CreateSecondaryKey();
    }

    /// <summary>
    /// Returns the selection factory's raw GUID, not an agent ID made by GenShaderAgentID like
    /// HighlightShaderId.
    /// </summary>
    internal static unsafe Guid GetSelectionShaderId(HighlightingShaderAgent* agent)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
    }

    internal static void InitHighlightShaderId()
    {
        Guid id = Autodesk.Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier;
        HighlightShaderId = SceneWorlds.GenShaderAgentID(ref id);
    }

    /// <summary>
    /// The node is assigned after construction, so the sort sees a null-free Node only once this
    /// method returns it.
    /// </summary>
    internal static unsafe PreSelectHighlightSort CreatePreSelectHighlightSort(HighlightingShaderAgent* agent, IRenderNode* node, OGS.Devices.ADrawContext* context)
    {
        PreSelectHighlightSort sort = new PreSelectHighlightSort(agent, context);
        sort.Node = node;
        return sort;
    }

    /// <summary>
    /// A null node is skipped without a lookup. Otherwise kProcess is returned only when
    /// NodeHasShader finds the selection shader's GUID on the node; for example, a node with only a
    /// highlight shader gets kSkip.
    /// </summary>
    internal static unsafe OGS.Graphics.EAgentControl CheckSelectionAgentControl(HighlightingShaderAgent* agent, IRenderNode* node)
    {
        if (node != null)
        {
            Guid selectionId = Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
            if (NodeHasShader((ShaderAgent*)agent, node, ref selectionId))
            {
                return OGS.Graphics.EAgentControl.kProcess;
            }
        }
        return OGS.Graphics.EAgentControl.kSkip;
    }

    /// <summary>
    /// Like the other empty allocators, this leaves a real handle with a null target for a later
    /// retarget or free.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe msclr.ShaderHandle* AllocEmptyHighlightList(msclr.ShaderHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Keeps the sort reachable until its slot is freed.
    /// </summary>
    internal static unsafe msclr.AhaHandle* AllocHighlightSort(msclr.AhaHandle* handle, PreSelectHighlightSort sort)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(sort));
        return handle;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe msclr.AhbHandle* AllocEmptyHighlightSortList(msclr.AhbHandle* handle)
    {
        *(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Stores the list reference, so changes to the list are visible through GetHighlightSortList.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.AhbHandle* SetHighlightSortList(msclr.AhbHandle* handle, List<PreSelectHighlightSort> sorts)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        target.Target = sorts;
        return handle;
    }

    /// <summary>
    /// Returns null until SetHighlightSortList has given the empty handle a target.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<PreSelectHighlightSort> GetHighlightSortList(msclr.AhbHandle* handle)
    {
        GCHandle target = GCHandle.FromIntPtr(*(IntPtr*)handle);
        return (List<PreSelectHighlightSort>)target.Target;
    }
}
