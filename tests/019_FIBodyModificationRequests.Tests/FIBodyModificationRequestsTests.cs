using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

public class FIBodyModificationRequestsTests
{
    [Fact]
    public void RemoveBodyFromGroup_TakesTheBodyOutOfTheGroup()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var group = new FreewaySurfaceGroup(component);
        var body = new FreewayBody(component.Bodies);
        group.Add(body, null, BrowserUtil.DropPointPosition.None);
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIRemoveBodyFromGroupRequest(doc, group, body), ref status);
        Assert.Empty(group.Bodies);
        Assert.True(status.IsOK());
    }

    [Fact]
    public void DeleteBody_TakesTheHistoryDelta_NamesNothing_MarksTheComponentModified()
    {
        // the modeller's application (its host name decides whether lumps are separated after the change; its body plug-in,
        // 126, tells of the body added and deleted): its start, behind its time-out check (../ModellerStart.cs)
        ModellerStart.Run();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        doc.RootComponent = component;
        doc.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = component, ComponentInstance = new FreewayComponentInstance { Child = component } } };
        var body = new FreewayBody(component.Bodies);
        component.Bodies.Add(body);
        var delete = new FIDeleteBodyRequest(doc, component);
        delete.AddBody(new TagIdType(1, 1), body);
        var status = new FreewayStatus();
        // the kernel's history stream (019's native stand-in: no change, an empty delta) is read before the kernel
        // works; 036's name manager (native stand-in) finds no changed entity to name; then the assembly's
        // constraints are solved (none here) and the changed component is marked modified
        doc.ProcessChangeRequest(delete, ref status);
        Assert.True(status.IsOK());
        Assert.True(component.Modified);
    }

    [Fact]
    public void FillSelectedOccurrence_AddsUnparentedFeaturesAndEachFaceOnce()
    {
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        TagIdType face1 = new TagIdType(1, 1), face2 = new TagIdType(1, 2);
        var free = new FreewayFeature { FeatureId = 1, ParentId = -1 };
        free.AddFace(face1);
        var nested = new FreewayFeature { FeatureId = 2, ParentId = 7 };
        nested.AddFace(face1);
        component.Features.Add(free);
        component.Features.Add(nested);
        var pattern = new FreewayPatternFeature { Component = component };
        var occurrence = new FreewayPatternOccurrence(pattern);
        occurrence.AddFaceToFaceSet(face2);

        Assert.True(FIFeatureUtil.FillSelectedOccurrence(new List<TagIdType> { face1, face2 }, occurrence, null));
        Assert.Equal(new[] { free }, occurrence.Features);
        Assert.Equal(new[] { face2, face1 }, occurrence.Faces);
    }

    [Fact]
    public unsafe void IntListFromEntityList_ReadsEachEntityAndKeepsTheList()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var request = new FIDeleteBodyRequest(doc, new FreewayComponent(doc));
        // a list of two entities, in the 24 bytes the native half lays out: count, capacity, items, iterator
        long* items = (long*)System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * sizeof(long));
        items[0] = 0x10;
        items[1] = 0x20;
        long* list = stackalloc long[3];
        list[0] = 2L | (2L << 32);
        list[1] = (long)items;
        list[2] = 0;

        Assert.Equal(new List<long> { 0x10, 0x20 }, request.intListFromENTITYLIST((ENTITY_LIST*)list));
        Assert.Equal(2, *(int*)list);
        System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)items);
    }

    [Fact]
    public void ConstrainedSolve_FaceTheKernelCannotHandle_EndsWithFaceNotHandled()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var rel = new FreewayCoplanarRelationship();
        rel.Entities.Add(new TagIdType(1, 1));
        rel.Entities.Add(new TagIdType(1, 2));
        component.Relationships.Add(rel);
        var request = new FIMultiBodyModificationWithSolveRequest(doc, component, false);
        request.Tweaker.AddPrimaryRelationship(rel);
        var status = new FreewayStatus();
        request.Execute(ref status);
        Assert.True(status.IsError());
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_SOLVER_FACE_NOT_HANDLED, status.TopStatusString());
    }

    [Fact]
    public void ConstrainedTweak_SolveUnderAnErrorStatus_IsNotApplied_NextDragMeasuresFromTheStart()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var request = new FIMultiBodyModificationWithSolveRequest(doc, component, false);
        // the drag has moved the tweak 5 along x; an earlier request of the same change already reported an error
        request.Tweaker.SetPrimaryTweakTransform(new Matrix3d(new Point3d(5, 0, 0)));
        var status = new FreewayStatus();
        status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_EDIT_EDGE_GENERIC));
        request.Execute(ref status);

        // the failed solve applied nothing, so the drag on to 8 is a move of 8 from the start
        request.Tweaker.SetPrimaryTweakTransform(new Matrix3d(new Point3d(8, 0, 0)));
        Assert.Equal(8.0, request.Tweaker.mIncrementalTransform.getTranslation().x);
    }

    [Fact]
    public void Planarize_AfterACommitStep_SymmetryAndUndoWaitForTheNextBody()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var planarize = new FIPlanarizeRequest(doc, component, false);
        planarize.SetActionType(EPlanarizeActionType.CommitStep);
        var status = new FreewayStatus();
        planarize.Execute(ref status);

        // before the next body is picked, the user turns symmetry off, then undoes
        planarize.RespectSymmetry(false);
        planarize.OnUndoRedo(new TagIdType(1, 1));
        Assert.False(planarize.IsSymmetryOn());
    }
}
