using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using MouseButtons = System.Windows.Forms.MouseButtons;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

public class ClipboardCommandsTests
{
    // The modeller's start stops at its time-out date (100): the test begins behind it (../ModellerStart.cs), with this
    // plug-in; the commands run on the start's documents.
    static ModellerApplication Start()
    {
        return ModellerStart.Run(typeof(ClipboardCommandsPlugIn).Assembly.Location);
    }

    static FreewayDocument Document(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
    }

    [Fact]
    public void ClipboardCommands_RunByName_OnASmallModel()
    {
        var app = Start();
        var cmds = app.CommandManager.Commands;
        var clipboard = (FreewayClipboard)app.Clipboard;

        // copy, then cut, a selected sketch point: the clipboard holds it, from this document
        var doc = Document(app);
        var point = new PathedObject(new SketchPoint(new Point3d(1, 2, 0), new Sketch(new Sketches(), 0)));
        doc.SelectionSet.Add(point);
        cmds["CopyObjectsCommand"].Execute();
        Assert.Same(point, clipboard.SeedObjects.Single());
        Assert.Same(doc, clipboard.SourceDocument);
        cmds["CutObjectsCommand"].Execute();
        Assert.Same(point, clipboard.CutObjects.Single());

        // paste a body as a new component: the paste-instances interactor takes over
        doc = Document(app);
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid };
        doc.RootComponent.Bodies.Add(body);
        clipboard.Clear();
        clipboard.SeedObjects = new List<PathedObject> { new PathedObject(body) };
        clipboard.SourceDocument = doc;
        cmds["PasteNewComponentCommand"].Execute();
        Assert.Equal("PasteCompInstancesInteractor", doc.Interactors.ActiveInteractor.GetType().Name);
    }

    [Fact]
    public void RibbonCopyAndCut_TheFrameworkAsksThePlugIn_ItCopiesThenCutsTheSelectedBody()
    {
        var app = Start();
        var doc = Document(app);
        var clipboard = (FreewayClipboard)app.Clipboard;
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        doc.RootComponent.Bodies.Add(body);
        doc.SelectionSet.Add(new PathedObject(body));

        // the ribbon's Copy and Cut are the framework's commands: each asks whether the selection may go to the
        // clipboard (050 permits one body), then raises the clipboard event, which runs 050's command
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandCopy].Execute();
        Assert.Same(body, clipboard.SeedObjects.Single().Object);
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandCut].Execute();
        Assert.Same(body, clipboard.CutObjects.Single().Object);
        Assert.Empty(doc.SelectionSet);

        // pasted onto a placed component, the cut solid moves into it (137), its browser node under the component's node
        var placed = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(placed);
        doc.SelectionSet.Add(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, placed }));
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Same(placed.Child, body.Owner);
        Assert.DoesNotContain(body, doc.RootComponent.Bodies);
        Assert.Same(placed, NodesOf(doc, body).Single().Parent.ModelObject.Object);
    }

    [Fact]
    public void PasteOntoAnInstance_IsRefused_WhenItsComponentHasASolidAlready()
    {
        var app = Start();
        var doc = Document(app);
        var clipboard = (FreewayClipboard)app.Clipboard;
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid };
        clipboard.Clear();
        clipboard.SeedObjects = new List<PathedObject> { new PathedObject(body) };
        var target = new FreewayComponent(doc);
        var instance = new PathedObject(new FreewayComponentInstance { Child = target });
        Func<bool> permitted = () =>
        {
            var query = new BrowserClipboardQueryContext(app, doc, "PasteObjectsCommand", instance);
            app.ApplicationEvents.FireClipboardPastePermitted(query);
            return query.IsPermitted;
        };

        Assert.True(permitted());
        target.Bodies.Add(new FreewayBody(target.Bodies) { BodyType = FreewayBodyType.Solid });
        Assert.False(permitted());
    }

    [Fact]
    public void CopyThenPaste_ABody_ClonesIt_MovesIt_AndEnds()
    {
        var app = Start();
        var doc = Document(app);
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        doc.RootComponent.Bodies.Add(body);
        doc.SelectionSet.Add(new PathedObject(body));

        // 137's copy request takes the body (its "model" kind is the body the paste reads); the paste clones it into
        // the active component (its solid into the drawing block), then moves it into place: 019's history stream (native
        // stand-in: no change), then the names of the moved entities: 036's name manager (native stand-in: none to name);
        // the command ends
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        doc.SelectionSet.Clear();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        var paste = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        Assert.Equal("PasteBodiesInteractor", paste.GetType().Name);
        paste.ApplyAndEndCommand();
        var clone = Assert.IsType<FreewayBody>(doc.RootComponent.Bodies.Cast<object>().Last());
        Assert.NotSame(body, clone);
        Assert.Single(NodesOf(doc, clone));
        Assert.Equal(2, doc.RootComponent.Bodies.Count);
        Assert.NotSame(paste, doc.Interactors.ActiveInteractor);
    }

    [Fact]
    public void RibbonCopy_TwoFacesOfABody_ReachTheFaceSetCopy()
    {
        var app = Start();
        var doc = Document(app);
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Regular, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        doc.RootComponent.Bodies.Add(body);
        var payload = new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 });
        foreach (var id in new[] { 2, 3 })
        {
            var face = new FreewayFace(payload, new List<int> { 0, 1, 2 }, null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(id, id)) };
            doc.SelectionSet.Add(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, body, face }));
        }

        // the faces go to 137's face-set copy (not refused as an unknown kind); the kernel stand-in cannot take the faces
        // out of their body, so the copy ends there with its own error and an empty clipboard
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandCopy].Execute();
        Assert.Equal(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SEL_OBJ_COPY, ((FreewayCommand)app.CommandManager.Commands["CopyObjectsCommand"]).Status.StatusString());
        Assert.Empty(((FreewayClipboard)app.Clipboard).SeedObjects);
    }

    [Fact]
    public void PasteFaceSet_ThePickedTargetFace_TakesTheTriadWhereItWasPicked_ApplyPastesTheFacesOntoIt()
    {
        var app = Start();
        var doc = Document(app);
        var clipboard = (FreewayClipboard)app.Clipboard;
        var body = new FreewayBody(doc.RootComponent.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        doc.RootComponent.Bodies.Add(body);
        var payload = new Autodesk.Catalyst.Components.Body.Objects.Payload(body, new float[] { 0, 0, 2, 3, 0, 2, 0, 3, 2 });
        body.Payloads.Add(payload);
        var face = new FreewayFace(payload, new List<int> { 0, 1, 2 }, null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(2, 2)) };
        body.Faces.Add(face);
        var target = new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, body, face });
        var faces = Autodesk.Catalyst.Freeway.Components.FIUtility.FIFaceSetCache.MakeCachedFaceSet(doc, new List<TagIdType> { new TagIdType(5, 5) }, new TagIdType(4, 4), true);
        faces.SetSrcPlane(new Plane(Point3d.kOrigin, Vector3d.kAxisZ));
        clipboard.Clear();
        clipboard.ContentType = FreewayClipboard.ClipboardContentType.FaceSetCache;
        clipboard.SeedObjects = new List<PathedObject> { new PathedObject(faces) };

        // Paste with the target face selected; the face picked in the command is the target: the triad goes on it where it
        // was picked (a point generated on the face); Apply runs 019's paste of the faces onto its body
        doc.SelectionSet.Add(target);
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        var paste = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        Assert.Equal("PasteFaceSetCommandInteractor", paste.GetType().Name);
        paste.CommandStates.OfType<SelectionCommandState>().Single().Select(target, null);
        var triad = Assert.IsType<Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.DataForTriadModifier>(paste.CommandStates.OfType<TransformationCommandState>().Single().GetDataForModifier());
        Assert.True(triad.m_Origin.isEqualTo(new Point3d(1, 1, 2)));
        Assert.True(paste.Apply());
        Assert.True(paste.LastStatus.IsOK());
    }

    [Fact]
    public void CopyThenPaste_ASolidAndASheet_PastesBothBodies()
    {
        var app = Start();
        var doc = Document(app);
        var bodies = doc.RootComponent.Bodies;
        bodies.Add(new FreewayBody(bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(2, 2)) });
        bodies.Add(new FreewayBody(bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) });
        foreach (FreewayBody body in bodies)
            doc.SelectionSet.Add(new PathedObject(body));

        // the ribbon's Copy asks 050 (one solid at most: the sheet is none); the ribbon's Paste (onto the active
        // component, not a reorder of the first seed, the sheet, within it) clones both into it
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandCopy].Execute();
        Assert.Equal(2, ((FreewayClipboard)app.Clipboard).SeedObjects.Count);
        doc.SelectionSet.Clear();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(4, bodies.Count);
    }

    [Fact]
    public void CopyThenPaste_ASheetAndASolid_OntoAPlacedPart_TheSheetGoesIntoItsDefaultGroup_TheSolidIntoNone()
    {
        var app = Start();
        var doc = Document(app);
        var bodies = doc.RootComponent.Bodies;
        bodies.Add(new FreewayBody(bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(2, 2)) });
        bodies.Add(new FreewayBody(bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) });
        foreach (FreewayBody body in bodies)
            doc.SelectionSet.Add(new PathedObject(body));
        var placed = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(placed);

        // pasted onto A:1, 050 makes PartA's default surface group (137) and 137 pastes into PartA: the sheet's copy is
        // in that group, the solid's in none
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandCopy].Execute();
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, placed }));
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        var partA = (FreewayComponent)placed.Child;
        var group = partA.FreewaySurfaceGroups.Single();
        Assert.Same(partA.Bodies.Cast<FreewayBody>().Single(b => b.IsSurface()), group.Bodies.Single());
        Assert.Null(partA.SolidBody.Group);
    }

    [Fact]
    public void CopyThenPaste_TwoComponents_FromTheRibbon_AddsTheirInstances_ToTheTopOrTheSelectedComponent()
    {
        var app = Start();
        var doc = Document(app);
        var root = doc.RootComponent;
        var parts = Enumerable.Range(0, 3).Select(i => new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root }).ToArray();
        foreach (var part in parts)
            root.ReferencedComponentInstances.Add(part);
        doc.SelectionSet.Add(new PathedObject(parts[0]));
        doc.SelectionSet.Add(new PathedObject(parts[1]));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        Action<PathedObject> paste = selected =>
        {
            doc.SelectionSet.Clear();
            if (selected != null)
                doc.SelectionSet.Add(selected);
            app.CommandManager.Commands["PasteObjectsCommand"].Execute();
            ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        };

        // nothing selected: into the top component; the third component selected: into it
        paste(null);
        Assert.Equal(5, root.ReferencedComponentInstances.Count);
        paste(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, parts[2] }));
        Assert.Equal(new[] { parts[0].Child, parts[1].Child }, parts[2].Child.ReferencedComponentInstances.Cast<ComponentInstance>().Select(i => i.Child));
    }

    [Fact]
    public void CopyThenPaste_AComponent_WithItSelected_IsRefused_WithNothingSelected_AddsItAtTheTop()
    {
        var app = Start();
        var doc = Document(app);
        var root = doc.RootComponent;
        var a = new FreewayComponentInstance { Child = new FreewayComponent(doc), Parent = root };
        root.ReferencedComponentInstances.Add(a);
        doc.SelectionSet.Add(new PathedObject(a));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();

        // A selected: the paste would place A inside itself; the document refuses it, the error glyph shows its words
        // and the command ends
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, a }));
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        var paste = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        paste.ApplyAndEndCommand();
        Assert.Equal(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_WRONG_PASTE, doc.ErrorGlyphStatus.StatusString());
        Assert.Empty(a.Child.ReferencedComponentInstances);
        Assert.NotSame(paste, doc.Interactors.ActiveInteractor);

        // nothing selected: A is placed again at the top
        doc.SelectionSet.Clear();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(new[] { a.Child, a.Child }, root.ReferencedComponentInstances.Cast<ComponentInstance>().Select(i => i.Child));
    }

    // A document made elsewhere, its objects put in before it is added (the browser lists what a document holds when it is
    // added, 016's test)
    static FreewayDocument MadeElsewhere(Application app)
    {
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Globals.RegisteredTypes.FreewayDocument);
        return (FreewayDocument)type.Factory.Create(type, null);
    }

    // The nodes of an object in the document's browser
    static Set<Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode> NodesOf(FreewayDocument doc, object o)
    {
        var nodes = new Set<Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode>();
        Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent.FindAllTheObjectOccurrences(o, nodes);
        return nodes;
    }

    // The document is added (its window shown) and, in its browser, the dragged object's icon is dropped on the top edge of
    // the other's node (their parent's node opened first, its expander clicked): 016 cuts the one and pastes it before the
    // other, 050 reorders them (137); its paste command
    static FreewayCmdInteractor DragInTheBrowser(Application app, FreewayDocument doc, object dragged, object onto)
    {
        app.Documents.Add(doc, true);
        Func<System.Drawing.Rectangle, MouseButtons, MouseEventContext> at = (r, button) => new MouseEventContext(app, doc, new MouseEventArgs(button, 1, r.X + 2, r.Y, 0));
        var parent = NodesOf(doc, dragged).Single().Parent;
        if (!parent.Expanded)
            app.EventManager.MouseEvents.FireClick(at(parent.Gadgets.First.Value.Extents, MouseButtons.Left));
        var icon = NodesOf(doc, dragged).Single().TypeGadget.Extents;
        app.EventManager.MouseEvents.FireMove(at(icon, MouseButtons.None));
        app.EventManager.SelectionEvents.FireDragBegin(new DragEventContext(app, doc, null, at(icon, MouseButtons.Left)));
        app.EventManager.SelectionEvents.FireDragEnd(new DragEventEndContext(app, doc, null, at(NodesOf(doc, onto).Single().BoundingBox, MouseButtons.Left)));
        return (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
    }

    [Fact]
    public void BrowserDrag_AComponentBeforeItsSibling_ReordersThem_TheCommandEnds_UndoPutsItBack()
    {
        var app = Start();
        var doc = MadeElsewhere(app);
        var top = doc.RootComponent.ReferencedComponentInstances;
        var a = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        var b = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        top.Add(a);
        top.Add(b);

        var paste = DragInTheBrowser(app, doc, b, a);
        paste.ApplyAndEndCommand();
        Assert.Equal(new[] { b, a }, top.Cast<ComponentInstance>());
        Assert.NotSame(paste, doc.Interactors.ActiveInteractor);
        var tnodes = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent.Children.Select(n => n.ModelObject.Object).Where(o => o == a || o == b).ToArray();
        Assert.Equal(new object[] { b, a }, tnodes);
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Equal(new[] { a, b }, top.Cast<ComponentInstance>());
    }

    [Fact]
    public void BrowserDrag_ASheetBodyBeforeAnother_ReordersThem_TheCommandEnds_UndoPutsItBack()
    {
        var app = Start();
        // at the top, then inside a placed component: the model and its node's children (016 hears 126's body events)
        Action<Func<FreewayDocument, FreewayComponent>> drag = owner =>
        {
            var doc = MadeElsewhere(app);
            var bodies = owner(doc).Bodies;
            var a = new FreewayBody(bodies) { BodyType = FreewayBodyType.Sheet };
            var b = new FreewayBody(bodies) { BodyType = FreewayBodyType.Sheet };
            bodies.Add(a);
            bodies.Add(b);
            Func<object[]> tnodes = () => NodesOf(doc, a).Single().Parent.Children.Select(n => n.ModelObject.Object).Where(o => o == a || o == b).ToArray();

            var paste = DragInTheBrowser(app, doc, b, a);
            paste.ApplyAndEndCommand();
            Assert.Equal(new[] { b, a }, bodies.Cast<FreewayBody>());
            Assert.Equal(new object[] { b, a }, tnodes());
            Assert.NotSame(paste, doc.Interactors.ActiveInteractor);
            app.CommandManager.Commands["Undo"].Execute();
            Assert.Equal(new[] { a, b }, bodies.Cast<FreewayBody>());
            Assert.Equal(new object[] { a, b }, tnodes());
        };
        drag(doc => doc.RootComponent);
        drag(doc =>
        {
            var placed = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
            doc.RootComponent.ReferencedComponentInstances.Add(placed);
            return (FreewayComponent)placed.Child;
        });
    }

    [Fact]
    public void MakeComponentIndependent_ThePlacedPartIsReplacedByACopyOfItsOwn_UndoPutsItBack_WithABodySelectedItRefuses()
    {
        var app = Start();
        var doc = MadeElsewhere(app);
        var root = doc.RootComponent;
        var partA = new FreewayComponent(doc);
        var b1 = new FreewayBody(partA.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        partA.Bodies.Add(b1);
        var a1 = new FreewayComponentInstance { Child = partA, Visible = true, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        root.ReferencedComponentInstances.Add(a1);
        app.Documents.Add(doc, true);
        object top = doc.Sheet3D.Model.ComponentInstance;
        var command = (FreewayCommand)app.CommandManager.Commands["MakeComponentIndependentCommand"];

        // A:1 and its solid selected: the command refuses (a body is no component instance) and deletes nothing
        doc.SelectionSet.Add(new PathedObject(new object[] { top, a1 }));
        doc.SelectionSet.Add(new PathedObject(new object[] { top, a1, b1 }));
        command.Execute();
        Assert.True(command.Status.IsError());
        Assert.Same(a1, root.ReferencedComponentInstances.Single());

        // A:1 alone: 137 pastes a deep copy of it into the top component (a new part holding a copy of B1, placed where
        // A:1 is, its node in the browser), then 032 deletes A:1; the command is one undo step
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new PathedObject(new object[] { top, a1 }));
        command.Execute();
        var copy = root.ReferencedComponentInstances.Single();
        Assert.NotSame(partA, Assert.IsType<FreewayComponent>(copy.Child));
        var body = Assert.IsType<FreewayBody>(copy.Child.Bodies.Single());
        Assert.NotSame(b1, body);
        Assert.Equal(FreewayBodyType.Solid, body.BodyType);
        Assert.Equal(new Point3d(10, 0, 0), copy.ChildToParentTransform.getTranslation());
        Assert.Single(NodesOf(doc, copy));
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(a1, root.ReferencedComponentInstances.Single());
    }

    [Fact]
    public void MakeComponentIndependent_AndPasteNewComponent_TwoTurnedLevelsDown_TheCopiesKeepTheirPlace()
    {
        var app = Start();
        var doc = MadeElsewhere(app);
        // C:1 turned 90 degrees about z at (0,0,5) / B:1 turned 90 degrees about x at (10,0,0) / A:1 at (0,3,0) (PartA)
        // holds D:1 at (1,0,0), its part a solid; S:1 at the top at (1,2,3)
        Func<ComponentDefinition, Matrix3d, FreewayComponentInstance> place = (parent, at) =>
        {
            var instance = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true, ChildToParentTransform = at };
            parent.ReferencedComponentInstances.Add(instance);
            return instance;
        };
        Func<Vector3d, Point3d, Matrix3d> turned = (axis, at) =>
        {
            var turn = new Matrix3d();
            turn.setRotation(Point3d.kOrigin, axis, Math.PI / 2);
            turn.setTranslation(at);
            return turn;
        };
        var c1 = place(doc.RootComponent, turned(Vector3d.kAxisZ, new Point3d(0, 0, 5)));
        var b1 = place(c1.Child, turned(Vector3d.kAxisX, new Point3d(10, 0, 0)));
        var a1 = place(b1.Child, new Matrix3d(new Point3d(0, 3, 0)));
        var d1 = place(a1.Child, new Matrix3d(new Point3d(1, 0, 0)));
        var s1 = place(doc.RootComponent, new Matrix3d(new Point3d(1, 2, 3)));
        var solid = new FreewayBody(d1.Child.Bodies) { BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        d1.Child.Bodies.Add(solid);
        app.Documents.Add(doc, true);
        object top = doc.Sheet3D.Model.ComponentInstance;
        Func<ComponentInstance, Matrix3d> world = copy => new FreewayOccurrencePath(new PathedObject(new object[] { top, c1, b1, a1, copy })).NetTransformation;

        // D:1 selected: 137 takes C:1's, B:1's and A:1's placements back out of D:1's world placement, so the copy sits
        // in PartA where D:1 was, (1,0,0) there, (0,11,8) in the world, holding a copy of the solid, its node in the browser
        doc.SelectionSet.Add(new PathedObject(new object[] { top, c1, b1, a1, d1 }));
        app.CommandManager.Commands["MakeComponentIndependentCommand"].Execute();
        var copy = a1.Child.ReferencedComponentInstances.Single();
        Assert.NotSame(d1.Child, copy.Child);
        Assert.NotSame(solid, Assert.IsType<FreewayBody>(copy.Child.Bodies.Single()));
        Assert.True(copy.ChildToParentTransform.isEqual(d1.ChildToParentTransform));
        Assert.True(world(copy).getTranslation().isEqualTo(new Point3d(0, 11, 8)));
        Assert.Single(NodesOf(doc, copy));
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(d1, a1.Child.ReferencedComponentInstances.Single());

        // S:1 copied, A:1 selected, Paste New Component (050's paste interactor, 137's deep paste): the copy is in PartA,
        // at (1,2,3) in the world, unturned, as S:1
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new PathedObject(s1));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        doc.SelectionSet.Clear();
        doc.SelectionSet.Add(new PathedObject(new object[] { top, c1, b1, a1 }));
        app.CommandManager.Commands["PasteNewComponentCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.True(world(a1.Child.ReferencedComponentInstances.Last()).isEqual(s1.ChildToParentTransform));
    }

    [Fact]
    public void MakeComponentIndependent_TwoPartsSelected_EachGetsOneCopyAtItsPlace_RedoTheSame()
    {
        var app = Start();
        var doc = MadeElsewhere(app);
        // A:1 (PartA) at the top holds D:1 at (1,0,0) and E:1 at (0,2,0)
        var a1 = new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(a1);
        var places = new[] { new Point3d(1, 0, 0), new Point3d(0, 2, 0) };
        var de = places.Select(at => new FreewayComponentInstance { Child = new FreewayComponent(doc), Visible = true, ChildToParentTransform = new Matrix3d(at) }).ToArray();
        foreach (var instance in de)
            a1.Child.ReferencedComponentInstances.Add(instance);
        app.Documents.Add(doc, true);
        object top = doc.Sheet3D.Model.ComponentInstance;
        foreach (var instance in de)
            doc.SelectionSet.Add(new PathedObject(new object[] { top, a1, instance }));
        Func<IEnumerable<ComponentInstance>> inPartA = () => a1.Child.ReferencedComponentInstances.Cast<ComponentInstance>();

        // D:1 and E:1 selected: each is replaced by one copy of its own at its place; Redo does the same again
        app.CommandManager.Commands["MakeComponentIndependentCommand"].Execute();
        Assert.Equal(places, inPartA().Select(i => i.ChildToParentTransform.getTranslation()));
        Assert.Empty(inPartA().Intersect(de));
        app.CommandManager.Commands["Undo"].Execute();
        app.CommandManager.Commands["Redo"].Execute();
        Assert.Equal(places, inPartA().Select(i => i.ChildToParentTransform.getTranslation()));
    }

    [Fact]
    public void CutThenPaste_SketchGeometry_MovesItIntoTheSketch_TheClickCommits()
    {
        var app = Start();
        var doc = Document(app);
        var sketch = ActiveSketch(doc, false);
        var line = new SketchLine(new SketchPoint(new Point3d(1, 2, 0), sketch), new SketchPoint(new Point3d(3, 2, 0), sketch));
        doc.SelectionSet.Add(new PathedObject(line));

        // cut as sketch geometry ("details" to 137's request); the paste clones the line into the sketch (with points of its
        // own), deletes the cut line with its points and places the copy at the cursor (021's solver drags it: its engine is
        // not here, nothing moves); the click commits the place (033's drag request, then 034's profiles of the sketch) and
        // empties the clipboard
        app.CommandManager.Commands["CutObjectsCommand"].Execute();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        var paste = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        Assert.Equal("PasteSketchEntitiesInteractor", paste.GetType().Name);
        paste.Apply();
        var copy = Assert.IsType<SketchLine>(sketch.Curves.Single());
        Assert.NotSame(line, copy);
        Assert.Equal(new[] { copy.StartPoint, copy.EndPoint }, sketch.Points);
        Assert.Equal(new Point3d(3, 2, 0), copy.EndPoint.Position);
        Click(app, doc);
        Assert.NotSame(paste, doc.Interactors.ActiveInteractor);
        Assert.Empty(((FreewayClipboard)app.Clipboard).SeedObjects);
    }

    [Fact]
    public void PasteSketchGeometry_Undo_RemovesTheCopy_Redo_PutsItBack()
    {
        var app = Start();
        var doc = Document(app);
        var sketch = ActiveSketch(doc, true);
        var line = (SketchLine)sketch.Curves.Cast<object>().Single();
        doc.SelectionSet.Add(new PathedObject(line));

        // the paste and its click are one undo step: its sketch transactions (137) and the profiles' kernel history (019)
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)doc.Interactors.ActiveInteractor).Apply();
        Click(app, doc);
        var copy = Assert.IsType<SketchLine>(sketch.Curves.Cast<object>().Last());
        Assert.NotSame(line, copy);

        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(line, sketch.Curves.Cast<object>().Single());
        Assert.Equal(new[] { line.StartPoint, line.EndPoint }, sketch.Points);
        app.CommandManager.Commands["Redo"].Execute();
        Assert.Equal(new object[] { line, copy }, sketch.Curves.Cast<object>());
        Assert.Equal(new[] { line.StartPoint, line.EndPoint, copy.StartPoint, copy.EndPoint }, sketch.Points);
    }

    [Fact]
    public void PasteSketchGeometry_IntoASketchNotActive_EndsAtOnce_SelectionStaysFree()
    {
        var app = Start();
        var doc = Document(app);
        var sketch = ActiveSketch(doc, true);
        doc.SelectionSet.Add(new PathedObject(sketch.Curves.Cast<object>().Single()));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        doc.SelectionSet.Clear();

        // pasted onto another sketch of the part (the browser's paste names it): the copy goes into it and the command ends
        var other = new Sketch(new Sketches(), 1) { ModelDocument = doc, ComponentDefinition = doc.RootComponent };
        app.CommandManager.Commands["PasteObjectsCommand"].Execute(new PasteCommandContext(doc, "PasteObjectsCommand",
            Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None, new PathedObject(other), null, null, null));
        var paste = (FreewayCmdInteractor)doc.Interactors.ActiveInteractor;
        paste.Apply();
        Assert.IsType<SketchLine>(other.Curves.Cast<object>().Single());
        Assert.NotSame(paste, doc.Interactors.ActiveInteractor);
        // nothing of the ended paste still blocks a pick
        var query = new SelectionEventQueryContext(app, doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(new PathedObject(sketch)));
        app.EventManager.SelectionEvents.FireSelectPermitted(query);
        Assert.True(query.IsPermitted);
    }

    [Fact]
    public void Copy_ASketchLineWithADimension_IsRefused()
    {
        var app = Start();
        var doc = Document(app);
        var sketch = ActiveSketch(doc, true);
        doc.SelectionSet.Add(new PathedObject(sketch.Curves.Cast<object>().Single()));
        Func<bool> permitted = () =>
        {
            var query = new ApplicationEventClipboardQueryContext(app, doc);
            app.ApplicationEvents.FireCopyPermitted(query);
            return query.IsPermitted;
        };
        Assert.True(permitted());
        // a dimension selected beside the line: the mix cannot be pasted, so it is not copied
        doc.SelectionSet.Add(new PathedObject(new Freeway3DADimension()));
        Assert.False(permitted());
    }

    // The document's active sketch, holding a line if asked (the pastes and cuts work in it).
    static Sketch ActiveSketch(FreewayDocument doc, bool line)
    {
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = doc, ComponentDefinition = doc.RootComponent };
        doc.Sheet3D.Freeway3DCreationContext.ActiveSketch = sketch;
        if (line)
            sketch.Curves.Add(new SketchLine(new SketchPoint(new Point3d(1, 2, 0), sketch), new SketchPoint(new Point3d(3, 2, 0), sketch)));
        return sketch;
    }

    static void Click(Application app, Document doc)
    {
        app.EventManager.MouseEvents.FireClick(new MouseEventContext(app, doc, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0)));
    }

    [Fact]
    public void PasteSketchGeometry_InC_EndedByAClickInB_IsOneUndoItemOfCs_AndLeavesCsStack()
    {
        // C's line copied and pasted: after its first apply the copy follows the cursor; B is made active
        var app = Start();
        var c = Document(app);
        var b = Document(app);
        app.ActiveDocument = c;
        var sketch = ActiveSketch(c, true);
        var line = sketch.Curves.Cast<object>().Single();
        c.SelectionSet.Add(new PathedObject(line));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        var paste = (FreewayCmdInteractor)c.Interactors.ActiveInteractor;
        paste.Apply();
        app.ActiveDocument = b;

        // a click in B's view ends C's paste: it leaves C's stack, and its step (its requests run on C) is one undo item
        // of C's, which C's Undo takes back
        Click(app, b);
        Assert.NotSame(paste, c.Interactors.ActiveInteractor);
        app.ActiveDocument = c;
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(line, sketch.Curves.Cast<object>().Single());
    }

    [Fact]
    public void CutInB_PastedInC_IsOneUndoItemOfCs_ItsUndoPutsBsLineBack()
    {
        // B's line cut, pasted in C's sketch, the click in C commits it: the paste deletes B's line (137's requests on B,
        // run in C's request)
        var app = Start();
        var b = Document(app);
        var c = Document(app);
        app.ActiveDocument = b;
        var cut = ActiveSketch(b, true);
        var line = cut.Curves.Cast<object>().Single();
        b.SelectionSet.Add(new PathedObject(line));
        app.CommandManager.Commands["CutObjectsCommand"].Execute();
        app.ActiveDocument = c;
        var sketch = ActiveSketch(c, false);
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)c.Interactors.ActiveInteractor).Apply();
        Click(app, c);
        Assert.Empty(cut.Curves);
        Assert.Single(sketch.Curves);

        // B's record has no item of it; C's Undo takes the pasted line away and puts B's back
        var undo = app.CommandManager.Commands["Undo"];
        app.ActiveDocument = b;
        Assert.False(undo.Enabled);
        app.ActiveDocument = c;
        undo.Execute();
        Assert.Empty(sketch.Curves);
        Assert.Same(line, cut.Curves.Cast<object>().Single());
    }

    [Fact]
    public void CutInB_PastedInC_EmptiesBsRedo_CsUndoGivesBBackItsTwoLines()
    {
        // B's two lines moved within B (cut, pasted in B's sketch, the click commits), that move undone: B's Redo is on
        var app = Start();
        var b = Document(app);
        var c = Document(app);
        app.ActiveDocument = b;
        var cut = ActiveSketch(b, true);
        cut.Curves.Add(new SketchLine(new SketchPoint(new Point3d(1, 4, 0), cut), new SketchPoint(new Point3d(3, 4, 0), cut)));
        var lines = cut.Curves.Cast<object>().ToArray();
        Action cutLines = () =>
        {
            b.SelectionSet.Clear();
            foreach (var line in lines)
                b.SelectionSet.Add(new PathedObject(line));
            app.CommandManager.Commands["CutObjectsCommand"].Execute();
        };
        cutLines();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)b.Interactors.ActiveInteractor).Apply();
        Click(app, b);
        app.CommandManager.Commands["Undo"].Execute();
        var redo = app.CommandManager.Commands["Redo"];
        Assert.True(redo.Enabled);

        // B's lines cut and pasted in C: B's delete joins C's paste item and empties B's redo; C's Undo gives B back its two
        cutLines();
        app.ActiveDocument = c;
        var sketch = ActiveSketch(c, false);
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((FreewayCmdInteractor)c.Interactors.ActiveInteractor).Apply();
        Click(app, c);
        app.ActiveDocument = b;
        Assert.False(redo.Enabled);
        app.ActiveDocument = c;
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Empty(sketch.Curves);
        Assert.Equal(lines, cut.Curves.Cast<object>());
    }
}
