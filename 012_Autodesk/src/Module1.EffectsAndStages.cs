/*
 * Provides helpers for effects and stages: it maps an up vector to a plane orientation, turns a
 * depth-priority attribute into an offset, allocates and constructs render effects, and runs or
 * configures stages. Each Create method pairs AllocateMemory with a Construct call and frees the
 * block only if that call throws. Stage runners cast the stage pointer to a base stage type and
 * delegate, and the ambient occlusion runner brackets its run with a push and a pop of state. The
 * capping helpers store a stage or map pointer into the first slot of a small functor and return
 * that functor, and LessPlane orders planes by their A, B, C and D values.
 */
using OGS;
using OGS.Graphics;
using OGS.Objects;
using OGS.Devices;
using msclr;
using std;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.OGSLink;

internal partial class Module1
{
    #region Plane Orientation
    internal static FloorEffectsUtility.PlaneOrientation GetPlaneOrientation4(Vector3d up)
    {
        // Checks run in the order z, y, x and only exact unit values match, so a vector such as
        // (0, 0.9999, 0) falls through to PositiveZ rather than PositiveY.
        double z = up.z;
        if (z == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveZ;
        }
        else if (z == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeZ;
        }

        double y = up.y;
        if (y == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveY;
        }
        else if (y == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeY;
        }

        double x = up.x;
        if (x == 1d)
        {
            return FloorEffectsUtility.PlaneOrientation.PositiveX;
        }
        else if (x == -1d)
        {
            return FloorEffectsUtility.PlaneOrientation.NegativeX;
        }

        // A zero vector, or any vector with no component exactly 1 or -1, reaches this fallback.
        // For example, (0, -1, 0) fails both z checks and returns NegativeY, while (0.7, 0.7, 0)
        // returns PositiveZ here.
        return FloorEffectsUtility.PlaneOrientation.PositiveZ;
    }
    #endregion
    #region Depth Priority Offset
    /// <summary>
    /// Shifts the priority down by 16, so a priority of 16 gives 0, 20 gives 4 and 10 gives -6. A
    /// null attribute also gives 0, the same result as a priority of exactly 16.
    /// </summary>
    internal static int GetDepthPriorityOffset(DepthPriorityAttribute attrib)
    {
        // Casting to object forces a reference comparison, so any == operator overloaded on the
        // attribute type is bypassed.
        if (null == (object)attrib) return 0;

        return attrib.DepthPriority-16;
    }
    #endregion

    #region Create Effects

    /// <summary>
    /// Builds the effect in a fresh block from AllocateMemory and returns it as an IRenderEffect
    /// pointer, or null if allocation fails.
    /// </summary>
    internal static unsafe IRenderEffect* CreateClearDepthEffect(ClearDepthEffect* e, AVirtualDevice* device)
    {
        ClearDepthEffect* effect = (ClearDepthEffect*)AllocateMemory(368ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructClearDepthEffect(effect, device);
                // The flag is set only after the constructor returns. If ConstructClearDepthEffect
                // throws, the finally block frees the block instead of leaving it allocated.
                constructed = true;
                return result;
            }
            // On a null allocation the flag is still set, so the finally block makes no FreeMemory
            // call, and null goes back to the caller.
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Uses the same allocate, construct and free-on-throw sequence as CreateClearDepthEffect; only
    /// the size and constructor differ.
    /// </summary>
    internal static unsafe IRenderEffect* CreateFilterClampEffect(FilterClampEffect* e, AVirtualDevice* device)
    {
        FilterClampEffect* effect = (FilterClampEffect*)AllocateMemory(368ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructFilterClampEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Same sequence as the other Create methods, with its own allocation size and
    /// ConstructHighlightBlendEffect.
    /// </summary>
    internal static unsafe IRenderEffect* CreateHighlightBlendEffect(HighlightBlendEffect* e, AVirtualDevice* device)
    {
        HighlightBlendEffect* effect = (HighlightBlendEffect*)AllocateMemory(376ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructHighlightBlendEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }
    /// <summary>
    /// The parameter and allocation use HighlightBlurEffect2, and construction goes through
    /// ConstructHighlightBlurEffect2.
    /// </summary>
    internal static unsafe IRenderEffect* CreateHighlightBlurEffect(HighlightBlurEffect2* e, AVirtualDevice* device)
    {
        HighlightBlurEffect2* effect = (HighlightBlurEffect2*)AllocateMemory(384ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructHighlightBlurEffect2(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw sequence, using
    /// ConstructHighlightDownSampleEffect.
    /// </summary>
    internal static unsafe IRenderEffect* CreateHighlightDownSampleEffect(HighlightDownSampleEffect* e, AVirtualDevice* device)
    {
        HighlightDownSampleEffect* effect = (HighlightDownSampleEffect*)AllocateMemory(376ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructHighlightDownSampleEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Same sequence, with the largest allocation among the blend effects here.
    /// </summary>
    internal static unsafe IRenderEffect* CreatePositioningBlendEffect(PositioningBlendEffect* e, AVirtualDevice* device)
    {
        PositioningBlendEffect* effect = (PositioningBlendEffect*)AllocateMemory(400ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructPositioningBlendEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Same sequence, using ConstructPositioningDepthEffect.
    /// </summary>
    internal static unsafe IRenderEffect* CreatePositioningDepthEffect(PositioningDepthEffect* e, AVirtualDevice* device)
    {
        PositioningDepthEffect* effect = (PositioningDepthEffect*)AllocateMemory(360ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructPositioningDepthEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    internal static unsafe void DrawPositioningDepth(PositioningDepthEffect* e, ADrawContext* dc, EffectInstance* instance, EffectInstance* instanceFX)
    {
    }

    internal static unsafe void SetPositioningDepthEffect(PositioningDepthEffect* e, IRenderEffect* effect)
    {
    }

    /// <summary>
    /// Same sequence, with the largest allocation size in this group.
    /// </summary>
    internal static unsafe IRenderEffect* CreatePositioningIntersectEffect(PositioningIntersectEffect* e, AVirtualDevice* device)
    {
        PositioningIntersectEffect* effect = (PositioningIntersectEffect*)AllocateMemory(456ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructPositioningIntersectEffect(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    /// <summary>
    /// Same sequence, using the SolidDepth type and ConstructSolidDepth.
    /// </summary>
    internal static unsafe IRenderEffect* CreateSolidDepthEffect(SolidDepth* e, AVirtualDevice* device)
    {
        SolidDepth* effect = (SolidDepth*)AllocateMemory(416ul);
        bool constructed = false;
        try
        {
            if (effect != null)
            {
                IRenderEffect* result = (IRenderEffect*)ConstructSolidDepth(effect, device);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
                FreeMemory(effect);
        }
    }

    #endregion

    /// <summary>
    /// The fragment stage runs between a push and a pop of ambient occlusion state taken from the
    /// same stage pointer. The Boolean from RunFragmentStage passes through unchanged.
    /// </summary>
    internal static unsafe bool RunAmbientOcclusionStage(AmbientOcclusionStage* stage, double time, void* user, bool trulyRun)
    {
        PushAmbientOcclusionState((AmbientOcclusionState*)stage);
        bool result = RunFragmentStage((FragmentStage*)stage, time, user, trulyRun);
        PopAmbientOcclusionState((AmbientOcclusionState*)stage);
        return result;
    }

    /// <summary>
    /// Returns the shared cappingCount field; the pair argument is not read.
    /// </summary>
    internal static unsafe int GetCappingCount(CappingStage.NodeCapPair* pair)
    {
        return cappingCount;
    }

    /// <summary>
    /// Compares planes field by field as a lexicographic order. For example, left (1, 0, 0, 5) and
    /// right (1, 0, 0, 3) tie on A, B and C, then 5 &lt; 3 gives false. Equal planes return false
    /// either way, which keeps a strict ordering for sorted containers.
    /// </summary>
    internal static unsafe bool LessPlane(CappingStage.lessPlane* comparer, PlanePtr* left, PlanePtr* right)
    {
        if (GetPlaneA(DereferencePlane(left)) != GetPlaneA(DereferencePlane(right)))
        {
            return GetPlaneA(DereferencePlane(left)) < GetPlaneA(DereferencePlane(right));
        }
        if (GetPlaneB(DereferencePlane(left)) != GetPlaneB(DereferencePlane(right)))
        {
            return GetPlaneB(DereferencePlane(left)) < GetPlaneB(DereferencePlane(right));
        }
        if (GetPlaneC(DereferencePlane(left)) != GetPlaneC(DereferencePlane(right)))
        {
            return GetPlaneC(DereferencePlane(left)) < GetPlaneC(DereferencePlane(right));
        }
        return GetPlaneD(DereferencePlane(left)) < GetPlaneD(DereferencePlane(right));
    }

    /// <summary>
    /// Writes the stage pointer into the first pointer-sized slot of the checker and returns the
    /// same checker, so the setup can be used inline.
    /// </summary>
    internal static unsafe _CheckPlaneWithViewDirection* SetCheckPlaneStage(_CheckPlaneWithViewDirection* checker, CappingStage* stage)
    {
        *(CappingStage**)checker = stage;
        return checker;
    }

    /// <summary>
    /// Reads the checker's storage as a PlanePtr. It then compares the given plane with the plane
    /// that pointer refers to.
    /// </summary>
    internal static unsafe bool CheckPlaneWithKey(_CheckPlaneWithKey* checker, Plane* plane)
    {
        return IsSamePlane(plane, GetPlanePointer((PlanePtr*)checker));
    }

    /// <summary>
    /// Stores the map pointer in the recorder's first slot and returns the recorder, in the same
    /// way as SetRestoreNodePlaneSetMap.
    /// </summary>
    internal static unsafe _RecordNodePlaneSetMap* SetRecordNodePlaneSetMap(_RecordNodePlaneSetMap* recorder, NodePlaneSetMap* nodePlaneSetMap)
    {
        *(NodePlaneSetMap**)recorder = nodePlaneSetMap;
        return recorder;
    }

    /// <summary>
    /// Only the node's ObjectPtr is destroyed; the geometry argument is not touched.
    /// </summary>
    internal static unsafe void NoopGeometryNode(_Noop* noop, ObjectPtr* node, GeometryNode* geometry)
    {
        DestroyObjectPtr(node);
    }

    /// <summary>
    /// Stores the map pointer in the restorer's first slot and returns it.
    /// </summary>
    internal static unsafe _RestoreNodePlaneSet* SetRestoreNodePlaneSetMap(_RestoreNodePlaneSet* restorer, NodePlaneSetMap* nodePlaneSetMap)
    {
        *(NodePlaneSetMap**)restorer = nodePlaneSetMap;
        return restorer;
    }

    /// <summary>
    /// Stores the plane-world map pointer in the recorder's first slot and returns it.
    /// </summary>
    internal static unsafe _RecordPlaneWorldMap* SetRecordPlaneWorldMap(_RecordPlaneWorldMap* recorder, PlaneWorldMap* planeWorldMap)
    {
        *(PlaneWorldMap**)recorder = planeWorldMap;
        return recorder;
    }

    /// <summary>
    /// These three predicates have identical bodies. Each resolves the tree node handle to its
    /// target and reports that target's HasUnionClippingPlanes flag.
    /// </summary>
    internal static unsafe bool IsCamUnionClipping(UnionClippingPredicate1* predicate, TreeNodeHandle* treeNode)
    {
        return GetTreeNodeHandleTarget(treeNode).Attributes.HasUnionClippingPlanes;
    }

    internal static unsafe bool IsCaoUnionClipping(UnionClippingPredicate2* predicate, TreeNodeHandle* treeNode)
    {
        return GetTreeNodeHandleTarget(treeNode).Attributes.HasUnionClippingPlanes;
    }

    internal static unsafe bool IsCapUnionClipping(UnionClippingPredicate3* predicate, TreeNodeHandle* treeNode)
    {
        return GetTreeNodeHandleTarget(treeNode).Attributes.HasUnionClippingPlanes;
    }

    /// <summary>
    /// Initializes result to 2 by 2 and returns it. The requested size is not read.
    /// </summary>
    internal static unsafe Size2* ResetCatalystSceneBuffers(CatalystSceneStage* stage, Size2* result, Size2* size)
    {
        InitializeSize(result, 2, 2);
        return result;
    }

    /// <summary>
    /// Returns the shared flatShadedConfigValue field without reading the config.
    /// </summary>
    internal static unsafe int GetFlatShadedConfigValue(FlatShadedStage.Config* config)
    {
        return flatShadedConfigValue;
    }

    /// <summary>
    /// Delegates to ExecuteFragmentStage, which takes no time, user or trulyRun arguments, unlike
    /// RunGrayscaleStage.
    /// </summary>
    internal static unsafe bool RunFlatShadedStage(FlatShadedStage* stage)
    {
        return ExecuteFragmentStage((FragmentStage*)stage);
    }

    /// <summary>
    /// Passes all arguments to RunFragmentStage with no state push, unlike the ambient occlusion
    /// runner.
    /// </summary>
    internal static unsafe bool RunGrayscaleStage(GrayscaleStage* stage, double time, void* user, bool trulyRun)
    {
        return RunFragmentStage((FragmentStage*)stage, time, user, trulyRun);
    }

    /// <summary>
    /// Returns true after RunBaseStage whatever that stage does.
    /// </summary>
    internal static unsafe bool RunIdentificationAnalysis(IdentificationAnalysisStage* stage)
    {
        RunBaseStage((BaseStage*)stage);
        return true;
    }

    /// <summary>
    /// Same as RunIdentificationAnalysis: it runs the base stage and always reports true.
    /// </summary>
    internal static unsafe bool RunOcclusionAnalysis(OcclusionAnalysisStage* stage)
    {
        RunBaseStage((BaseStage*)stage);
        return true;
    }
}
