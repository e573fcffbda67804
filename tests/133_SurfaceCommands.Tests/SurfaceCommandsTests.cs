using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands;
using Xunit;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start (behind its time-out check) loads the display, body and select-other plug-ins and the surface commands
// (activate, commands, UI); each command then runs by name on the start's new document: its root component holds one
// surface body (kernel tag 1,1) with one edge. A pick goes through the interactor's selection state (Select),
// which tells the interactor.
public class SurfaceCommandsTests
{
    readonly Application app;
    readonly FreewayDocument doc;
    readonly FreewayComponent root;
    readonly FreewayBody body;
    readonly Edge edge;

    public SurfaceCommandsTests()
    {
        ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Body).Assembly.Location,
                typeof(Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin.SelectOtherPlugIn).Assembly.Location, typeof(SurfaceCommandsPlugIn).Assembly.Location);
        app = Application.ApplicationInstance;

        doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        root = doc.RootComponent;
        body = new FreewayBody(root.Bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        root.Bodies.Add(body);
        var payload = new Payload(body, new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0 });
        body.Payloads.Add(payload);
        edge = new Edge(payload, new[] { 0, 1 }, null) { ProviderInformation = new FreewayProviderInformationForEdge(new TagIdType(3, 3)) };
        body.Edges.Add(edge);
    }

    FreewayCmdInteractor Run(string name)
    {
        app.CommandManager.Commands[name].Execute(null);
        return Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
    }

    // a face on the body (kernel tag 2,2), as its pick path
    PathedObject NewFace()
    {
        var face = new FreewayFace(edge.Payload, new List<int> { 0, 1, 2 }, null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(2, 2)) };
        body.Faces.Add(face);
        return new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, body, face });
    }

    [Fact]
    public void PlugIn_RegistersItsEighteenCommands_AndItsControlContext()
    {
        Assert.Equal(18, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(SurfaceCommandsPlugIn).Assembly));
        Assert.True(app.ControlManager.ControlContexts.Contains("SurfaceCommandsPlugIn"));
    }

    [Fact]
    public void Stitch_PickedSurfaceBody_ApplyRunsTheStitchRequest_ThroughTheKernelStandIns_TheBodyStays()
    {
        var stitch = Assert.IsType<StitchCmdInteractor>(Run("StitchCommand"));
        var bodies = stitch.CommandStates.OfType<SelectionCommandState>().Single(s => s.IsActive);
        bodies.Select(new PathedObject(body), null);

        // 035's stitch request goes through 019's multi-body request: its history stream (019's native stand-in: the kernel
        // made no change) and then the names of the changed entities, 036's name manager (native stand-in: none to name);
        // the body stays
        stitch.Apply();
        Assert.Same(body, root.Bodies.Cast<Body>().Single());
    }

    [Fact]
    public void Stitch_PickingAGroupsBrowserRow_TakesTheGroupsSheets_ASecondPickDropsThem()
    {
        var group = new FreewaySurfaceGroup { FreewayName = "GP" };
        root.FreewaySurfaceGroups.Add(group, true);
        group.Add(body, null, BrowserUtil.DropPointPosition.None);
        var sheets = Run("StitchCommand").CommandStates.OfType<SelectionCommandState>().Single(s => s.IsActive);
        var top = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent;
        PathedObject row = top.Children.Single(n => n.ModelObject.Object == root.FreewaySurfaceGroups).Children.Single().MakePathedObject();

        // GP's browser row picked: the stitch takes the group's sheet into the selection in its place; picked again, the sheet goes
        sheets.Select(row, null);
        Assert.Equal(new object[] { body }, doc.SelectionSet.Cast<PathedObject>().Select(p => p.Object));
        sheets.Select(row, null);
        Assert.Empty(doc.SelectionSet);
    }

    [Fact]
    public void Extend_OfAPickedEdge_StopsAtTheKernelStandIn()
    {
        var extend = Assert.IsType<ExtendCmdInteractor>(Run("ExtendCommand"));
        var edges = extend.CommandStates.OfType<SelectionCommandState>().Single();
        // the extend direction needs the faces at the edge; the kernel stand-in holds none
        Assert.Throws<ArgumentOutOfRangeException>(() => edges.Select(new PathedObject(new object[] { body, body.Edges, edge }), null));
        Assert.False(extend.Apply());
    }

    [Fact]
    public void ThickenAndOffset_OfAPickedFaceAndADistance_RunTheirRequests_ThroughTheKernelStandIns_TheBodyStays()
    {
        var face = NewFace();
        foreach (string name in new[] { "ThickenCommand", "SurfaceOffsetCommand" })
        {
            var interactor = Run(name);
            interactor.CommandStates.OfType<SelectionCommandState>().Single().Select(face, null);
            interactor.CommandStates.OfType<LinearDistanceValueState>().Single().EnterValue(2);

            // both run on the feature commands' tool-body interactor (stand-in): 035's thicken / offset request is a
            // multi-body request of 019: history stream (native stand-in), then 036's name manager (native stand-in:
            // none to name); the body stays
            interactor.Apply();
            Assert.Same(body, root.Bodies.Cast<Body>().Single());
        }
    }

    [Fact]
    public void UnstitchAndTrim_OfAPickedFace_StopAtTheKernel()
    {
        var face = NewFace();
        var unstitch = Assert.IsType<UnstitchCmdInteractor>(Run("UnstitchCommand"));
        unstitch.CommandStates.OfType<SelectionCommandState>().Single().Select(face, null);
        // the receiver bodies come first: 019's empty-body request takes its history (native stand-in), then 036's name
        // manager (native stand-in: none to name); the picked body stays
        unstitch.Apply();
        Assert.Contains(body, root.Bodies.Cast<Body>());

        var trim = Assert.IsType<SurfaceTrimCmdInteractor>(Run("SurfaceTrimCommand"));
        trim.CommandStates.OfType<ChainSelectionCommandState>().Single().Select(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, new FreewayWorkPlane(root, null) }), null);
        // the tool gave the trim its part, so the graphics pass draws
        var node = new Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null);
        var status = new FreewayStatus();
        trim.CreateGraphicalRepresentation(node, ref status);
        Assert.NotEmpty(node.Attributes);
        trim.CommandStates.OfType<SelectionCommandState>().Last().Select(face, null);
        // the trim looks the blank face up by its tag; the kernel stand-in holds no faces
        Assert.Contains("GenerateDataFor2ndCompute", Assert.Throws<NullReferenceException>(() => trim.Apply()).StackTrace);
    }

    [Fact]
    public void FaceCommands_ReverseNormalOfAPickRunsThroughTheBodyCheck_DeleteFaceGoesToTheExternalApp_ReplaceFaceStartsOnItsSources()
    {
        var reverse = Assert.IsType<ReverseNormalCmdInteractor>(Run("ReverseNormalCommand"));
        var picks = reverse.CommandStates.OfType<SelectionCommandState>().Single();
        // each pick of a sheet's face is committed at once (one undo item), the command staying for the next: 035's
        // reverse-normal request: 019's history stream and 036's name manager (native stand-ins), then the body's check in
        // 035's native stand-in
        int undoItems = app.TransactionManager.UndoItems.Count;
        picks.Select(NewFace(), null);
        Assert.Equal(undoItems + 1, app.TransactionManager.UndoItems.Count);
        Assert.Empty(picks.GetSelectionSet());
        Assert.Same(reverse, doc.Interactors.ActiveInteractor);

        app.CommandManager.Commands["DeleteFaceCommand"].Execute(null);
        Assert.Same(doc, FreewayCmdInteractor.LastDocumentProcessedForExternalApp);

        var replace = Run("ReplaceFaceCommand");
        Assert.Equal("ReplaceFaceCmdInteractor", replace.GetType().Name);
        Assert.IsType<SelectionCommandStateRbC>(replace.CommandStates.First(s => s.IsActive));
    }

    [Fact]
    public void ReplaceFace_ASourceFaceAndATargetWorkPlanePicked_ApplyRunsTheReplaceFaceRequest()
    {
        var replace = Run("ReplaceFaceCommand");
        var states = replace.CommandStates.OfType<SelectionCommandState>().ToArray();
        var face = NewFace();

        // each pick reaches the interactor: the source face's chain (and the glyph at its pick point), then the target
        // plane; 035's replace-face request runs on them (019's history stream, 036's name manager: native stand-ins)
        states[0].Select(face, FreewaySelectionSet.GenerateRandomPickItemOnEntity(face));
        states[1].Select(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, new FreewayWorkPlane(root, new Autodesk.Catalyst.Components.Core.Math.BoundedPlane(Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin, Autodesk.Catalyst.Components.Core.Math.Vector3d.kAxisZ)) }), null);
        Assert.True(replace.Apply());
        Assert.True(replace.LastStatus.IsOK());
    }

    [Fact]
    public void Validate_PickedBody_RunsTheValidateRequest_AndShowsTheSummaryDialog()
    {
        var validate = Assert.IsType<ValidateCmdInteractor>(Run("ValidateCommand"));
        validate.CommandStates.OfType<SelectionCommandState>().Single().Select(new PathedObject(body), null);

        // 035's single-body validate request: 019's history stream and 036's name manager (native stand-ins: nothing
        // changed or named); the progress dialog (own thread) is closed and the modal summary dialog shows
        System.Windows.Forms.Form summary = null;
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            summary = System.Windows.Forms.Application.OpenForms.OfType<Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Commands.ValidateProgress>().FirstOrDefault(f => f.Modal);
            if (summary == null)
                return;
            timer.Stop();
            summary.Close();
        };
        timer.Start();
        validate.Apply();
        Assert.NotNull(summary);
    }

    [Fact]
    public void ModelSimplification_ShowsItsDialog_ApplyRunsTheTagSearchOnTheComponentsBodies_NoneFoundNoneDeleted()
    {
        var simplify = Assert.IsType<ModelSimplificationCmdInteractor>(Run("ModelSimplificationCommand"));
        var dialog = simplify.CommandStates.OfType<ModelSimplifyDialogCmdState>().Single();
        Assert.True(dialog.IsDialogShown);

        var search = new FreewayTagSearchCriteria { TagName1 = "material", TagValueStr1 = "steel" };
        // 029's tag search looks the body's tag up in 036's name manager (native stand-in): no kernel entity carries
        // it, nothing is found, so nothing is deleted
        dialog.Apply(new List<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>>
        {
            new KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>(new List<FreewayTagSearchCriteria> { search }, FreewayTagSearchCriteria.LogicalOprator.AND)
        }, Names.UiNames.ModelSimplificationDelete);
        Assert.Same(body, root.Bodies.Cast<Body>().Single());
    }

    [Fact]
    public void Sculpt_PickedBodyBecomesATool_ThePreviewCellsFindNoToolInTheNameManager()
    {
        var sculpt = Assert.IsAssignableFrom<IDisplaysTemporaryGraphics>(Run("SculptCommand"));
        var interactor = (FreewayCmdInteractor)sculpt;
        interactor.CommandStates.OfType<SelectionCommandState>().First(s => s.IsActive).Select(new PathedObject(body), null);

        // the next graphics pass cuts space into cells by the tools: 035's cell set (native stand-in) takes each tool's
        // kernel body, which 036's name manager (native stand-in) finds by its tag: none carries it, so no cells
        var status = new FreewayStatus();
        sculpt.CreateGraphicalRepresentation(new Group((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null), ref status);
        Assert.True(status.IsOK());
    }

    [Fact]
    public void FeatureCommands_SurfaceExtrudeLoftSweepRevolvePatch_StartTheFeatureCommandsInteractorsForSurfaces()
    {
        Assert.Equal(eOutPutBodyType.Surface, Assert.IsType<ExtrudeCmdInteractor>(Run("SurfaceExtrudeCommand")).OutputBodyType);
        Assert.Equal(eOutPutBodyType.Surface, Assert.IsType<LoftCmdInteractor>(Run("SurfaceLoftCommand")).OutputBodyType);
        Assert.Equal(eOutPutBodyType.Surface, Assert.IsType<SweepCmdInteractor>(Run("SurfaceSweepCommand")).OutputBodyType);
        Assert.Equal(eOutPutBodyType.GenericBody, Assert.IsType<RevolveCmdInteractor>(Run("SurfaceRevolveCommand")).OutputBodyType);
        Assert.IsType<PatchCmdInteractor>(Run("PatchCommand"));
    }

    [Fact]
    public void NewGroup_OnTheSelectedSheet_AddsASurfaceGroupToTheActivePart_AndMovesTheSheetIntoIt()
    {
        var defaultGroup = new FreewaySurfaceGroup(root);
        root.FreewaySurfaceGroups.Add(defaultGroup);
        defaultGroup.Add(body, null, BrowserUtil.DropPointPosition.None);
        body.ASMBodyType = FreewayASMBodyType.kAcisSheetBody;
        doc.SelectionSet.Add(new PathedObject(body));

        app.CommandManager.Commands["NewGroupCommand"].Execute(null);

        // 137's request: the new group holds the sheet in a nested unstitched group
        var newGroup = root.FreewaySurfaceGroups.Last();
        Assert.NotSame(defaultGroup, newGroup);
        Assert.Same(newGroup, body.Group.Parent);
        Assert.Empty(doc.SelectionSet);
    }

    [Fact]
    public void Validate_ASelectedSurfaceGroup_ValidatesItsBodies()
    {
        var group = new FreewaySurfaceGroup { FreewayName = "GP" };
        root.FreewaySurfaceGroups.Add(group, true);
        group.Add(body, null, BrowserUtil.DropPointPosition.None);
        doc.SelectionSet.Add(new PathedObject(group));
        var validate = Assert.IsType<ValidateCmdInteractor>(Run("ValidateCommand"));

        // the group's sheet is validated: the modal summary dialog shows and is closed
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            var summary = System.Windows.Forms.Application.OpenForms.OfType<Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Commands.ValidateProgress>().FirstOrDefault(f => f.Modal);
            if (summary != null)
                summary.Close();
        };
        timer.Start();
        try { Assert.True(validate.Apply()); }
        finally { timer.Dispose(); }
    }
}
