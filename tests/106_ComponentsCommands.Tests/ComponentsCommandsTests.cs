using System;
using System.IO;
using System.Linq;
using Keys = System.Windows.Forms.Keys;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Resources;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Xunit;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the components plug-in (activate, commands, UI); each command then runs by name on the start's document,
// made a small assembly: the model's instance Top places its root component Root, which places P1 and P2; P1 is selected.
public class ComponentsCommandsTests
{
    readonly Application app;
    readonly FreewayDocument doc;
    readonly FreewayComponent root, part;
    readonly FreewayComponentInstance p1, p2;

    public ComponentsCommandsTests()
    {
        ModellerStart.Run();
        app = Application.ApplicationInstance;

        doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        root = (FreewayComponent)doc.RootComponent;
        part = new FreewayComponent(doc);
        p1 = new FreewayComponentInstance { Child = part, Parent = root, Visible = true };
        p2 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root, Visible = true };
        root.ReferencedComponentInstances.Add(p1);
        root.ReferencedComponentInstances.Add(p2);
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p1));
    }

    void Run(string name, object context = null)
    {
        app.CommandManager.Commands[name].Execute(context);
    }

    // The user presses the key in the document's view (this document's unless another is named).
    void Press(Keys key, Document document = null)
    {
        foreach (string handler in new[] { "OnKeyDown", "OnKeyUp" })
            typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke((document ?? doc).DefaultWindow.ClientWindow, new object[] { new KeyEventArgs(key) });
    }

    [Fact]
    public void PlugIn_MakesItsCommands_AndTheHKeyTogglesTheSelectionOnly()
    {
        Assert.Equal(17, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(ComponentsCommandsPlugIn).Assembly));

        // H on the selected instance runs ToggleVisibility (137's request: the drawing objects, then the browser's).
        Press(Keys.H);
        Assert.False(p1.Visible);
        Assert.True(p2.Visible);
        // Without a selection, and for another key, nothing runs.
        doc.SelectionSet.Clear();
        Press(Keys.H);
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p1));
        Press(Keys.G);
        Assert.False(p1.Visible);
        // H again shows it.
        Press(Keys.H);
        Assert.True(p1.Visible);
    }

    [Fact]
    public void ComponentCommands_RunByName_IsolateUnIsolateGroundNew()
    {
        // P1 picked under Top: Top's Root is an ancestor, not a target, so isolate hides Root's body
        var body = new FreewayBody(root.Bodies);
        root.AddBody(body);
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p1 })));
        Run("IsolateComponentCommand");
        Assert.True(p1.Visible);
        Assert.False(p2.Visible);

        Assert.Contains(p2, doc.ObjectsToggledInIsolate);
        Run("UnIsolateComponentCommand");
        Assert.Null(doc.ObjectsToggledInIsolate);
        Assert.True(p2.Visible);
        Assert.True(body.Visible);

        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p1));
        Run("GroundComponentCommand");
        Assert.True(p1.Grounded);

        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p1));
        // a new component placed in the selected instance's component (its drawing block and reference: 025, 024)
        Run("NewComponentCommand");
        Assert.IsType<FreewayComponent>(part.ReferencedComponentInstances.Single().Child);
    }

    [Fact]
    public void Ground_Undo_Redo_AndANewChangeEmptiesTheRedoList()
    {
        Run("GroundComponentCommand");
        Run("Undo");
        Assert.False(p1.Grounded);
        Assert.True(app.CommandManager.Commands["Redo"].Enabled);
        Run("Redo");
        Assert.True(p1.Grounded);
        Run("Undo");

        // H on P2, a new change: P1's ground can't be redone on top of it
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p2));
        Press(Keys.H);
        Assert.False(p2.Visible);
        Assert.False(app.CommandManager.Commands["Redo"].Enabled);
        Assert.False(p1.Grounded);
    }

    [Fact]
    public void ComponentSaveAs_FromTheBrowser_OpensItsFileDialogOnTheComponentsName_ANamedFileIsCopiedExportedAndClosed()
    {
        part.FreewayDisplayName = "Bracket";
        // the user cancels the file dialog: nothing is saved
        string[] texts = null;
        var timer = new System.Windows.Forms.Timer { Interval = 1500 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
            texts = All(dialog).Select(c => c.Text).ToArray();
            dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        };
        timer.Start();
        Run("ComponentSaveAsCommand", new object[] { doc, new PathedObject(p1), null });
        Assert.Contains("Bracket", texts);
        Assert.Same(doc, app.Documents.Cast<Document>().Single());

        // a name from the browser's test tag: the drawing translator (044, which the start lists) takes it; the request
        // copies the component into a new document of the default type (the document service the modeller's objects
        // plug-in registers), adds the drawing library's version (025's native stand-in: none), exports the copy (024's
        // stand-in saves no drawing) and closes it
        Exception stop = Record.Exception(() => Run("ComponentSaveAsCommand", new object[] { doc, new PathedObject(p1), Path.Combine(Path.GetTempPath(), "Bracket.dwg") }));
        Assert.Null(stop);
        Assert.Same(doc, app.Documents.Cast<Document>().Single());
    }

    static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control)
    {
        return control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    [Fact]
    public void InsertInComponent_FromTheBrowserMenu_IntoAPartOfATurnedComponent_LandsWhereTheMoveIsAccepted()
    {
        // a granite file (046, in the start's folder) holding one body, written by its translator
        var source = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        source.RootComponent.AddBody(new FreewayBody(source.RootComponent.Bodies));
        string file = Path.Combine(Path.GetTempPath(), "insert106-" + Guid.NewGuid().ToString("N") + ".g");
        var translator = app.Translators.GetTranslatorForFilename(file);
        var export = translator.CreateExportOptions();
        export.Document = source;
        export.FileName = file;
        translator.Export(export);
        app.ActiveDocument = doc;

        // C:1 turned 90 degrees about z at (0,0,5) holds A:1 at (10,0,0)
        var a = new FreewayComponent(doc);
        var c = new FreewayComponent(doc);
        var a1 = new FreewayComponentInstance { Child = a, Parent = c, Visible = true, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        c.ReferencedComponentInstances.Add(a1);
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, Math.PI / 2);
        turn.setTranslation(new Point3d(0, 0, 5));
        var c1 = new FreewayComponentInstance { Child = c, Parent = root, Visible = true, ChildToParentTransform = turn };
        root.ReferencedComponentInstances.Add(c1);

        // A:1's browser menu Insert (016 hands the command A:1's path and the node's test tag as the file); the move's
        // point is accepted at (3,4,0)
        var node = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc)
            .AssemblyTree.TopComponent.Children.Single(n => n.ModelObject.Object == c1).Children.Single(n => n.ModelObject.Object == a1);
        Command insert = app.CommandManager.Commands["InsertComponentMoveCommand"];
        insert.ExecuteContext = new object[] { node.MakePathedObject(), file };
        insert.Execute(doc);
        var move = (PositioningCommandState)((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).CommandStates.Single(s => s is PositioningCommandState);
        move.mCurrentPt = new Point3d(3, 4, 0);
        move.Accept();

        // the part lands at (3,4,0) in the world, unturned (placed as 005 draws: C:1 x A:1 x part); in A:1 it sits at
        // the accepted point in A:1's own coordinates
        var placed = Assert.Single(a.ReferencedComponentInstances);
        Assert.True((c1.ChildToParentTransform * a1.ChildToParentTransform * placed.ChildToParentTransform).isEqual(new Matrix3d(new Point3d(3, 4, 0))));
        Assert.True((placed.ChildToParentTransform * Point3d.kOrigin).isEqualTo(new Point3d(-6, -3, -5)));
    }

    [Fact]
    public void RenameCommand_RunByName_FromTheBrowser_EscapeKeepsTheName_EnterRenamesTheInstance()
    {
        p1.FreewayDisplayName = "Part1:1";
        Run("RenameObjectCommand", new object[] { null, null, new PathedObject(p1) });
        var interactor = Assert.IsType<RenameObjectCommandInteractor>(doc.Interactors.ActiveInteractor);
        var editor = (RenameObjectCmdState)interactor.CommandStates.Single();
        Assert.Same(p1, editor.TargetObject.Object);

        editor.EndEdit("Bracket", false);

        Assert.Equal("Part1:1", p1.FreewayDisplayName);
        Assert.IsNotType<RenameObjectCommandInteractor>(doc.Interactors.ActiveInteractor);

        // Enter: the request renames the instance, then asks 016's browser of the document whether that was
        // its top node (it is not: the document keeps its name)
        Run("RenameObjectCommand", new object[] { null, null, new PathedObject(p1) });
        editor = (RenameObjectCmdState)((RenameObjectCommandInteractor)doc.Interactors.ActiveInteractor).CommandStates.Single();
        string docName = doc.FreewayEditableName;
        editor.EndEdit("Bracket", true);
        Assert.Equal("Bracket", p1.FreewayDisplayName);
        Assert.Equal(docName, doc.FreewayEditableName);
    }

    [Fact]
    public void AssemblyCommands_RunByName_StartTheirInteractorsOnTheirStates()
    {
        foreach (string name in new[] { "AssyAddConstraintCommand", "AssembleComponentCommand", "InterferenceDetectionCommand" })
        {
            Run(name);
            var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
            Assert.Same(app.CommandManager.Commands[name], interactor.Command);
            Assert.IsAssignableFrom<SelectionCommandState>(interactor.CommandStates.First(s => s.IsActive));
            interactor.CancelAndEndCommand();
            Assert.IsNotType(interactor.GetType(), doc.Interactors.ActiveInteractor);
        }
    }

    [Fact]
    public void TextsAUserReads_AreWords_TheAssembleConstraintMenuAndTheInterferenceVolume()
    {
        // The assemble command's constraint menu, with no instance picked yet, offers only "None".
        doc.SelectionSet.Clear();
        Run("AssembleComponentCommand");
        var interactor = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        Assert.Equal(new[] { "None" }, interactor.CommandStates.OfType<GlyphableOptionCommandState>().First().Options);
        interactor.CancelAndEndCommand();

        // The interference report gives each volume (found in cubic metres) in the display unit cubed.
        var actor = new InterferenceObjectActor(null, new Autodesk.Catalyst.Components.Core.Math.Matrix3d(), new FreewayOccurrencePath());
        var result = new InterferenceResult(1, 2e-9, actor, actor, new FreewayPreviewBody(part.Bodies));
        using (var dialog = new InterferenceResultsDialog(doc, null, new System.Collections.Generic.List<InterferenceResult> { result }, false))
            Assert.Equal("2 mm\u00b3", All(dialog).OfType<System.Windows.Forms.ListView>().Single().Items[0].SubItems[4].Text);
    }

    [Fact]
    public void AssyEditConstraint_RunByName_OnTheConstraintAndItsMates_EditsItWithTheNewOffset_UndoRestoresTheOld()
    {
        // a flush constraint between a work plane of P1 and one of P2; the constraint and both mates are selected
        var planeA = new FreewayWorkPlane(part, null);
        var planeB = new FreewayWorkPlane((FreewayComponent)p2.Child, null);
        object top = doc.Sheet3D.Model.ComponentInstance;
        var mateA = new TypedPathedObject<object, object>(new PathedObject(new object[] { top, p1, planeA }));
        var mateB = new TypedPathedObject<object, object>(new PathedObject(new object[] { top, p2, planeB }));
        var a = new FreewayTrackWorkGeometry(planeA, new FreewayOccurrencePath(new PathedObject(p1)));
        var b = new FreewayTrackWorkGeometry(planeB, new FreewayOccurrencePath(new PathedObject(p2)));
        var before = new FreewayAssyAlignData(null, FreewayAssyData.AssySenseType.Flush, 0);
        var live = new FreewayAssyConstraint(a, b, before, root);
        root.AssyConstraints.AddAssyConstraint(live, false);
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(live));
        doc.SelectionSet.Add(mateA);
        doc.SelectionSet.Add(mateB);

        // the command puts the mates in the selection, its selection state takes them up; a new offset is typed in
        Run("AssyEditConstraintCommand");
        var interactor = Assert.IsType<AssyEditConstraintCommandInteractor>(doc.Interactors.ActiveInteractor);
        ((HUDRealValueStateRbC)interactor.CommandStates.Single(s => s is HUDRealValueStateRbC)).Value = 2.5;
        interactor.ApplyAndEndCommand();
        Assert.True(interactor.LastStatus.IsOK());
        Assert.NotSame(a, live.FreewayTrackGeometry1);
        Assert.Same(planeA, live.FreewayTrackGeometry1.GetConstrainableEntity());
        Assert.Same(planeB, live.FreewayTrackGeometry2.GetConstrainableEntity());
        Assert.Equal(2.5, Assert.IsType<FreewayAssyAlignData>(live.FreewayAssyData).OffsetValue);

        app.TransactionManager.UndoItems.PeekClosest().Undo();
        Assert.Same(a, live.FreewayTrackGeometry1);
        Assert.Same(before, live.FreewayAssyData);
    }

    [Fact]
    public void AssyEditConstraint_MatesSelectedTheOtherWayRound_EachKeepsItsOwnPickPoint()
    {
        // the constraint from P1's plane (picked at (1,0,0)) to P2's (at (2,0,0)) selected, then P2's plane, then P1's
        var planeA = new FreewayWorkPlane(part, null);
        var planeB = new FreewayWorkPlane((FreewayComponent)p2.Child, null);
        object top = doc.Sheet3D.Model.ComponentInstance;
        var mateA = new TypedPathedObject<object, object>(new PathedObject(new object[] { top, p1, planeA }));
        var mateB = new TypedPathedObject<object, object>(new PathedObject(new object[] { top, p2, planeB }));
        var data = new FreewayAssyAlignData(null, FreewayAssyData.AssySenseType.Flush, 0);
        data.SetPickPoints(new Point3d(1, 0, 0), new Point3d(2, 0, 0));
        var live = new FreewayAssyConstraint(new FreewayTrackWorkGeometry(planeA, new FreewayOccurrencePath(mateA)),
            new FreewayTrackWorkGeometry(planeB, new FreewayOccurrencePath(mateB)), data, root);
        root.AssyConstraints.AddAssyConstraint(live, false);
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(live));
        doc.SelectionSet.Add(mateB);
        doc.SelectionSet.Add(mateA);

        Run("AssyEditConstraintCommand");
        ((AssyEditConstraintCommandInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Same(planeB, live.FreewayTrackGeometry1.GetConstrainableEntity());
        Assert.True(live.FreewayAssyData.GetPickPoint1().isEqualTo(new Point3d(2, 0, 0)));
        Assert.True(live.FreewayAssyData.GetPickPoint2().isEqualTo(new Point3d(1, 0, 0)));
    }

    [Fact]
    public void AssyEditConstraint_ThreePartsSelected_NoConstraint_DoesNotStart()
    {
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p2));
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p1, new FreewayWorkPlane(part, null) })));
        Run("AssyEditConstraintCommand");
        Assert.IsNotType<AssyEditConstraintCommandInteractor>(doc.Interactors.ActiveInteractor);
    }

    // Show All with nothing selected changes nothing: Ground after it is an undo item of its own
    [Fact]
    public void VisibleAll_NothingSelected_GroundAfterItIsOneUndoItem()
    {
        doc.SelectionSet.Clear();
        Run("AllComponentVisibleCommand");
        doc.SelectionSet.Add(new TypedPathedObject<object, object>(p1));
        Run("GroundComponentCommand");
        Assert.True(p1.Grounded);
        Assert.Equal(1, app.TransactionManager.UndoItems.Count);
    }

    // A:1 places A (its work plane z=0) at the origin; B:1 places B turned 90 degrees about z at (0,5,0), B's work plane
    // through (2,0,3) facing x: it lies on (0,7,3) as placed. Both planes' paths under the model's instance.
    PathedObject[] TwoPlanes(out FreewayComponent b)
    {
        var a = new FreewayComponent(doc);
        b = new FreewayComponent(doc);
        var a1 = new FreewayComponentInstance { Child = a, Parent = root, Visible = true };
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, Math.PI / 2);
        turn.setTranslation(new Point3d(0, 5, 0));
        var b1 = new FreewayComponentInstance { Child = b, Parent = root, Visible = true, ChildToParentTransform = turn };
        root.ReferencedComponentInstances.Add(a1);
        root.ReferencedComponentInstances.Add(b1);
        object top = doc.Sheet3D.Model.ComponentInstance;
        return new[] {
            new PathedObject(new object[] { top, a1, new FreewayWorkPlane(a, new BoundedPlane(Point3d.kOrigin, Vector3d.kAxisX, Vector3d.kAxisY)) }),
            new PathedObject(new object[] { top, b1, new FreewayWorkPlane(b, new BoundedPlane(new Point3d(2, 0, 3), Vector3d.kAxisY, Vector3d.kAxisZ)) }) };
    }

    // the one constraint in Root, from the first plane to the second, made as one more undo item
    FreewayAssyConstraint MadeBetween(PathedObject[] planes, int undoItems)
    {
        var made = Assert.Single(root.AssyConstraints);
        Assert.Same(planes[0].Object, made.FreewayTrackGeometry1.GetConstrainableEntity());
        Assert.Same(planes[1].Object, made.FreewayTrackGeometry2.GetConstrainableEntity());
        Assert.Equal(undoItems + 1, app.TransactionManager.UndoItems.Count);
        return made;
    }

    [Fact]
    public void AssyAddConstraint_TwoWorkPlanesSelected_Apply_MakesTheConstraint_OneUndoItem()
    {
        // A:1's and B:1's planes selected before the command: its selection state takes them up
        PathedObject[] planes = TwoPlanes(out _);
        doc.SelectionSet.Clear();
        foreach (PathedObject plane in planes)
            doc.SelectionSet.Add(plane);
        int undoItems = app.TransactionManager.UndoItems.Count;
        Run("AssyAddConstraintCommand");
        ((AssyAddConstraintCommandInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();

        // 073's request adds the constraint between them to Root, their common component; Undo takes it out
        MadeBetween(planes, undoItems);
        Run("Undo");
        Assert.Empty(root.AssyConstraints);
    }

    [Fact]
    public void AssyAddConstraint_TwoWorkPlanesPickedOneAtATime_Apply_MakesTheConstraint_OneUndoItem()
    {
        // nothing selected before the command: A:1's plane is picked in it, then B:1's; both stay in its selection
        PathedObject[] planes = TwoPlanes(out _);
        doc.SelectionSet.Clear();
        int undoItems = app.TransactionManager.UndoItems.Count;
        Run("AssyAddConstraintCommand");
        var interactor = (AssyAddConstraintCommandInteractor)doc.Interactors.ActiveInteractor;
        var picks = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        foreach (PathedObject plane in planes)
            picks.Select(plane, null);
        interactor.ApplyAndEndCommand();

        MadeBetween(planes, undoItems);
    }

    [Fact]
    public void Assemble_A1sPlaneThenB1sPicked_Apply_MatesThem_OneUndoItem_UndoTakesItOut()
    {
        // the ribbon's Assemble: A:1's plane picked, then B:1's, each in the selection state active then; the second,
        // on another instance, goes on to the target state
        PathedObject[] planes = TwoPlanes(out _);
        doc.SelectionSet.Clear();
        int undoItems = app.TransactionManager.UndoItems.Count;
        Run("AssembleComponentCommand");
        var interactor = (FreewayAssembleComponentCommandInteractor)doc.Interactors.ActiveInteractor;
        var states = interactor.CommandStates.OfType<SelectionCommandState>().ToArray();
        foreach (PathedObject plane in planes)
            states.First(s => s.IsActive).Select(plane, null);
        Assert.True(states[1].IsActive);
        Assert.Same(planes[1], Assert.Single(states[1].GetSelectionSet()));
        // the glyph shows on B:1's plane as placed, where its point in B, (2,0,3), lies
        Assert.True(interactor.GetGlyphPosition.isEqualTo(new Point3d(0, 7, 3)));
        interactor.ApplyAndEndCommand();

        // the planes face at right angles, so A:1's is mated to B:1's (the solver stand-in moves no body); Undo takes it out
        Assert.Equal(FreewayAssyData.AssySenseType.SENSE_OPPOSITE, MadeBetween(planes, undoItems).FreewayAssyData.AssySense);
        Run("Undo");
        Assert.Empty(root.AssyConstraints);
    }

    [Fact]
    public void Assemble_A1sPlanePicked_MateChosenOnTheGlyph_ThenAPlaneOfB1FacingTheSameWay_MatesThem_OneUndoItem()
    {
        // A:1's plane picked, Mate chosen on the sense glyph, then a plane of B:1 through (2,0,3) facing z as A's does
        // (orientation alone would make it flush): the user's Mate is made
        PathedObject[] planes = TwoPlanes(out FreewayComponent b);
        planes[1] = new PathedObject(new object[] { planes[1][0], planes[1][1], new FreewayWorkPlane(b, new BoundedPlane(new Point3d(2, 0, 3), Vector3d.kAxisX, Vector3d.kAxisY)) });
        doc.SelectionSet.Clear();
        int undoItems = app.TransactionManager.UndoItems.Count;
        Run("AssembleComponentCommand");
        var interactor = (FreewayAssembleComponentCommandInteractor)doc.Interactors.ActiveInteractor;
        var states = interactor.CommandStates.OfType<SelectionCommandState>().ToArray();
        states.First(s => s.IsActive).Select(planes[0], null);
        interactor.CommandStates.OfType<GlyphableOptionCommandState>().First().SelectedOption = "Mate";
        states.First(s => s.IsActive).Select(planes[1], null);
        interactor.ApplyAndEndCommand();

        Assert.Equal(FreewayAssyData.AssySenseType.SENSE_OPPOSITE, MadeBetween(planes, undoItems).FreewayAssyData.AssySense);
    }

    [Fact]
    public void AssyAddConstraint_PicksWithoutADisplayPick_GlyphOnThePlaneOrFaceAsPlaced_PickPointsInTheComponent()
    {
        // B:1's plane picked in the command with no display pick (the view draws nothing): the glyph shows on the plane
        // as placed, where its point in B, (2,0,3), lies
        PathedObject[] planes = TwoPlanes(out FreewayComponent b);
        doc.SelectionSet.Clear();
        Run("AssyAddConstraintCommand");
        var interactor = (AssyAddConstraintCommandInteractor)doc.Interactors.ActiveInteractor;
        var picks = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        picks.Select(planes[1], null);
        Assert.True(interactor.GetGlyphPosition.isEqualTo(new Point3d(0, 7, 3)));
        // then a face of B's body, one triangle around (1,1,3) in B: the glyph shows there as placed
        var body = new FreewayBody(b.Bodies);
        b.AddBody(body);
        var payload = new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 0, 0, 3, 3, 0, 3, 0, 3, 3 });
        var face = new FreewayFace(payload, new System.Collections.Generic.List<int> { 0, 1, 2 }, null) { ProviderInformation = new FreewayProviderInformationForFace(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(2, 2)) };
        picks.Select(new PathedObject(new object[] { planes[1][0], planes[1][1], body, face }), null);
        Assert.True(interactor.GetGlyphPosition.isEqualTo(new Point3d(-1, 6, 3)));
        interactor.CancelAndEndCommand();

        // both planes selected before it: each pick point is made on its own plane and kept in its component's space
        foreach (PathedObject plane in planes)
            doc.SelectionSet.Add(plane);
        Run("AssyAddConstraintCommand");
        ((AssyAddConstraintCommandInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        var data = Assert.Single(root.AssyConstraints).FreewayAssyData;
        Assert.True(data.GetPickPoint1().isEqualTo(Point3d.kOrigin));
        Assert.True(data.GetPickPoint2().isEqualTo(new Point3d(2, 0, 3)));
    }

    [Fact]
    public void DragComponents_AnOccurrenceInATurnedComponent_MovesAsThePointerOnScreen()
    {
        // C:1 turned 90 degrees about z at (0,0,5) holds A:1 at (10,0,0); A:1 is dragged from (160,120) on screen 20 pixels
        // right: its origin (its pick) ends under the pointer, at (2.05,-0.05) in the plane it lies in
        var c = new FreewayComponent(doc);
        var a1 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = c, Visible = true, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        c.ReferencedComponentInstances.Add(a1);
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, Math.PI / 2);
        turn.setTranslation(new Point3d(0, 0, 5));
        var c1 = new FreewayComponentInstance { Child = c, Parent = root, Visible = true, ChildToParentTransform = turn };
        root.ReferencedComponentInstances.Add(c1);
        Drag(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c1, a1 }), 160, 180);
        Assert.True((c1.ChildToParentTransform * a1.ChildToParentTransform * Point3d.kOrigin).isEqualTo(new Point3d(2.05, -0.05, 5)));
    }

    // Work points at the origins of P1 and P2 box-selected (P1's first), then P1's unselected: P2, still selected, drags
    // (its origin ends under the pointer) and P1 stays
    [Fact]
    public void DragComponents_TwoSelectedOneUnselected_TheOtherStillDrags()
    {
        var top = doc.Sheet3D.Model.ComponentInstance;
        var points = new[] { new PathedObject(new object[] { top, p1, new FreewayWorkPoint(part, Point3d.kOrigin) }),
            new PathedObject(new object[] { top, p2, new FreewayWorkPoint((FreewayComponent)p2.Child, Point3d.kOrigin) }) };
        var events = app.EventManager.SelectionEvents;
        doc.SelectionSet.Clear();
        events.FireSelectAreaBegin(new SelectAreaEventContext(app, doc));
        foreach (PathedObject point in points)
            doc.SelectionSet.Add(point);
        events.FireSelectAreaEnd(new SelectAreaEventContext(app, doc));
        doc.SelectionSet.Remove(points[0]);
        events.FireUnSelect(new SelectionEventContext(app, doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(points[0])));

        Drag(points[1], 160, 180, select: false);
        Assert.True((p2.ChildToParentTransform * Point3d.kOrigin).isEqualTo(new Point3d(2.05, -0.05, 0)));
        Assert.True(p1.ChildToParentTransform.isEqual(new Matrix3d()));
    }

    // The path is box-selected in the view (106 gives it its drag manipulator), then dragged along y = 120 from one x to
    // another (the view shows 32 by 24 units, 10 pixels a unit, looking down z: pixel (160,120) shows (0.05,-0.05,0)); a
    // key may be pressed before the drag ends (the pointer then moving on to x = then), or the mouse button stay down;
    // with select false the selection and its manipulator stand as they are.
    void Drag(PathedObject path, int from, int to, Keys key = Keys.None, bool release = true, int then = 0, bool select = true)
    {
        var events = app.EventManager.SelectionEvents;
        if (select)
        {
            doc.SelectionSet.Clear();
            doc.SelectionSet.Add(new TypedPathedObject<object, object>(path));
            events.FireSelectAreaEnd(new SelectAreaEventContext(app, doc));
        }
        doc.ActiveModelSheet.Scene.View.Width = 32;
        doc.ActiveModelSheet.Scene.View.Height = 24;
        Func<int, DragEventContext> at = x => new DragEventContext(app, doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(path),
            new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, 120, 0)));
        events.FireDragBegin(at(from));
        events.FireDragMove(at(from));
        events.FireDragMove(at(to));
        if (key != Keys.None)
            Press(key);
        if (then != 0)
            events.FireDragMove(at(then));
        if (release)
            events.FireDragEnd(new DragEventEndContext(app, doc, null, at(to).MouseEventContext));
    }

    // Closing the document (the framework's Close command) after two drags of P2, one undone, drops their undo and redo:
    // Undo in a new document leaves P2 alone.
    [Fact]
    public void Close_AfterTwoDragsOneUndone_DropsTheirUndoAndRedo_UndoInANewDocumentLeavesThemAlone()
    {
        p2.ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0));
        var path = new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p2 });
        Func<double> x = () => (p2.ChildToParentTransform * Point3d.kOrigin).x;
        Drag(path, 210, 230);
        Drag(path, 230, 250);
        Run("Undo");
        Assert.Equal(7.05, x(), 9);

        Run("FileClose");
        Assert.False(app.CommandManager.Commands["Undo"].Enabled);
        Assert.False(app.CommandManager.Commands["Redo"].Enabled);
        app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        Run("Undo");
        Assert.Equal(7.05, x(), 9);
    }

    [Fact]
    public void Close_MidDrag_TheNextDocumentsNewComponentIsOneUndoItemOfItsOwn()
    {
        p2.ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0));
        Drag(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p2 }), 210, 230, release: false);
        Run("FileClose");

        // B's new component (in its selected instance Q's component) is undone alone: P2's move stays
        var b = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var q = new FreewayComponentInstance { Child = new FreewayComponent(b), Parent = (FreewayComponent)b.RootComponent, Visible = true };
        ((FreewayComponent)b.RootComponent).ReferencedComponentInstances.Add(q);
        b.SelectionSet.Add(new TypedPathedObject<object, object>(q));
        Run("NewComponentCommand");
        Assert.Single(((FreewayComponent)q.Child).ReferencedComponentInstances);
        Assert.Equal(1, app.TransactionManager.UndoItems.Count);
        Run("Undo");
        Assert.Empty(((FreewayComponent)q.Child).ReferencedComponentInstances);
        Assert.Equal(7.05, (p2.ChildToParentTransform * Point3d.kOrigin).x, 9);
    }

    // This document written as a granite file (046) is inserted in C, whose move waits for its click; C closed: the
    // command ends with it, so pre-select in this document (active again) is permitted
    [Fact]
    public void Close_MidInsertComponent_PreSelectInTheNextDocumentIsPermitted()
    {
        InsertingInANewDocument();
        Run("FileClose");

        var query = new SelectionEventQueryContext(app, doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(new PathedObject(p1)));
        app.EventManager.SelectionEvents.FirePreSelectPermitted(query);
        Assert.True(query.IsPermitted);
    }

    // A new document in which Insert Component places this document (written as a granite file, 046) and waits for its move.
    FreewayDocument InsertingInANewDocument()
    {
        string file = Path.Combine(Path.GetTempPath(), "insert106-" + Guid.NewGuid().ToString("N") + ".g");
        var translator = app.Translators.GetTranslatorForFilename(file);
        var export = translator.CreateExportOptions();
        export.Document = doc;
        export.FileName = file;
        translator.Export(export);
        var d = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        Run("InsertComponentMoveCommand", new object[] { new PathedObject(d.Sheet3D.Model.ComponentInstance), file });
        return d;
    }

    // Insert Component waits in A; this document made active again, P1 selected and highlighted; A closed (as its frame's close does): A's
    // command ends in A, this document keeps its selection and highlight and stays active
    [Fact]
    public void CloseABackgroundDocument_MidInsertComponent_TheActiveDocumentKeepsItsSelectionAndHighlight()
    {
        var a = InsertingInANewDocument();
        doc.Activate();
        doc.HighlightSet.Add(new TypedPathedObject<object, object>(p1));
        a.Close();

        Assert.DoesNotContain(a, app.Documents);
        Assert.Same(doc, app.ActiveDocument);
        Assert.Equal(1, doc.SelectionSet.Count);
        Assert.Equal(1, doc.HighlightSet.Count);
    }

    // Insert Component started in C, then in D (active): one Esc in D's view ends D's, C's runs on
    [Fact]
    public void Escape_EndsTheActiveDocumentsInsertComponentOnly()
    {
        var c = InsertingInANewDocument();
        var running = c.Interactors.ActiveInteractor;
        var d = InsertingInANewDocument();
        Press(Keys.Escape, d);

        Assert.Equal(0, d.Interactors.Count);
        Assert.Equal(1, c.Interactors.Count);
        Assert.Same(running, c.Interactors.ActiveInteractor);
    }

    [Fact]
    public void DragComponents_MovesByThePointersMoveOnly_IsOneUndoItem_EscapePutsThePartBack()
    {
        // P2 at (5.05,-0.05,0) is dragged from where it shows (210) 20 pixels right: it moves 2 units, not from the origin
        p2.ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0));
        var path = new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p2 });
        Func<double> x = () => (p2.ChildToParentTransform * Point3d.kOrigin).x;
        Drag(path, 210, 230);
        Assert.Equal(7.05, x(), 9);
        Run("Undo");
        Assert.Equal(5.05, x(), 9);
        Run("Redo");
        Assert.Equal(7.05, x(), 9);
        // Esc during the next drag puts it back
        Drag(path, 230, 250, Keys.Escape);
        Assert.Equal(7.05, x(), 9);
    }

    // A drag cancelled with Esc leaves the document's changed mark as it was: clean stays clean, a released drag marks it,
    // and a document changed before a cancelled drag stays changed
    [Fact]
    public void DragComponents_EscapeLeavesTheDocumentsChangedMarkAsItWas()
    {
        p2.ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0));
        var path = new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p2 });
        Assert.False(doc.IsDirty());
        Drag(path, 210, 230, Keys.Escape);
        Assert.Equal(5.05, (p2.ChildToParentTransform * Point3d.kOrigin).x, 9);
        Assert.False(doc.IsDirty());

        Drag(path, 210, 230);
        Assert.Equal(1, app.TransactionManager.UndoItems.Count);
        Assert.True(doc.IsDirty());
        Drag(path, 230, 250, Keys.Escape);
        Assert.True(doc.IsDirty());
    }

    // Return during a drag keeps the move as one undo item; Esc during one, the pointer moving on, moves nothing
    [Fact]
    public void DragComponents_ReturnKeepsTheMoveAsOneUndoItem_AfterEscapeThePointerMovesNothing()
    {
        p2.ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0));
        var path = new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, p2 });
        Drag(path, 210, 230, Keys.Return);
        Assert.Equal(7.05, (p2.ChildToParentTransform * Point3d.kOrigin).x, 9);
        Assert.Equal(1, app.TransactionManager.UndoItems.Count);

        Drag(path, 230, 250, Keys.Escape, then: 270);
        Assert.Equal(7.05, (p2.ChildToParentTransform * Point3d.kOrigin).x, 9);
    }

    [Fact]
    public void DragComponents_APlaneOfAPartDragsItsInstance_AGroundedTopLevelPartIsRefused()
    {
        // a work plane of P1's part picked under P1: P1's origin (the plane's pick) ends under the pointer
        var top = doc.Sheet3D.Model.ComponentInstance;
        Drag(new PathedObject(new object[] { top, p1, new FreewayWorkPlane(part, null) }), 160, 180);
        Assert.True((p1.ChildToParentTransform * Point3d.kOrigin).isEqualTo(new Point3d(2.05, -0.05, 0)));

        // grounded P2 at the top level: nothing moves (not the whole model)
        p2.Grounded = true;
        Drag(new PathedObject(new object[] { top, p2 }), 160, 180);
        Assert.True(top.ChildToParentTransform.isEqual(new Matrix3d()));
        Assert.True(p2.ChildToParentTransform.isEqual(new Matrix3d()));
    }
}
