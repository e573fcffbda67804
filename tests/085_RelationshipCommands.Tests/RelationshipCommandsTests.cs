using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using FreewayObjectsResources = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the display plug-in and the relationship-command plug-in; the commands run by name on the start's
// document (two faces of its root component picked through an instance).
public class RelationshipCommandsTests
{
    static Application Start()
    {
        ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(RelationshipCommandsPlugIn).Assembly.Location);
        return Application.ApplicationInstance;
    }

    static FreewayDocument Document(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    [Fact]
    public void BodyConstraint_ParallelOnTwoPickedFaces_AppliesAParallelRelationshipRequest()
    {
        Application app = Start();
        var document = Document(app);
        var component = (FreewayComponent)document.RootComponent;
        var instance = new FreewayComponentInstance { Child = component };
        PathedObject[] faces = new[] { 1, 2 }.Select(i =>
        {
            var path = new PathedObject(instance);
            path.Push(new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(1, i)) });
            return path;
        }).ToArray();

        app.CommandManager.Commands[Names.Commands.BodyConstraintCommand].Execute();
        var interactor = Assert.IsType<BodyConstraintCommandInteractor>(document.Interactors.ActiveInteractor);
        var options = interactor.CommandStates.OfType<GlyphableOptionCommandState>().Single();
        var selection = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        Assert.Equal(FreewayObjectsResources.IDS_CONSTRAINT_TYPE_COPLANAR, options.SelectedOption);

        options.SelectedOption = FreewayObjectsResources.IDS_CONSTRAINT_TYPE_PARALLEL;
        Assert.Equal(BodyConstraintType.E_PARALLEL, ((FreewayBodyConstraintCommand)interactor.Command).ConstraintType);
        Assert.True(selection.Filter.HasFlag(SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR));

        foreach (PathedObject face in faces)
            selection.Select(face, null);

        // the request (parallel) takes the two faces and grounds the first: the solver asks the kernel stand-in for
        // that face's geometry, which it does not hold, and stops there
        Exception solve = Record.Exception(() => interactor.Apply());
        Assert.IsType<Autodesk.Catalyst.Freeway.Components.FIRequests.FISolver_UnhandledFace>(solve);
        Assert.Contains("BodyConstraintCommandInteractor.ExecuteRequest", solve.StackTrace);
    }

    // Body Constraint in C with two faces picked, D made active: a Tab released in D's view leaves C's fixed face
    [Fact]
    public void BodyConstraint_TabInAnotherDocumentsView_LeavesTheFixedFace()
    {
        Application app = Start();
        var c = Document(app);
        var instance = new FreewayComponentInstance { Child = (FreewayComponent)c.RootComponent };
        app.CommandManager.Commands[Names.Commands.BodyConstraintCommand].Execute();
        var interactor = Assert.IsType<BodyConstraintCommandInteractor>(c.Interactors.ActiveInteractor);
        var selection = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        foreach (int i in new[] { 1, 2 })
        {
            var path = new PathedObject(instance);
            path.Push(new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(1, i)) });
            selection.Select(path, null);
        }
        var grounded = typeof(BodyConstraintCommandInteractor).GetField("mGroundedIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Action<FreewayDocument> tab = document => typeof(System.Windows.Forms.Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(document.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Tab) });

        var d = Document(app);
        Assert.Same(d, app.ActiveDocument);
        tab(d);
        Assert.Equal(0, grounded.GetValue(interactor));

        c.Activate();
        tab(c);
        Assert.Equal(1, grounded.GetValue(interactor));
    }

    // Tab moves the pushpin to the second face; that face unpicked and picked again puts the pushpin back on the first,
    // which the request then grounds
    [Fact]
    public void BodyConstraint_FaceUnpickedAndPickedAgainAfterTab_GroundsTheFirstFace()
    {
        Application app = Start();
        var c = Document(app);
        var instance = new FreewayComponentInstance { Child = (FreewayComponent)c.RootComponent };
        app.CommandManager.Commands[Names.Commands.BodyConstraintCommand].Execute();
        var interactor = Assert.IsType<BodyConstraintCommandInteractor>(c.Interactors.ActiveInteractor);
        var selection = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        PathedObject[] faces = new[] { 1, 2 }.Select(i =>
        {
            var path = new PathedObject(instance);
            path.Push(new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(1, i)) });
            selection.Select(path, null);
            return path;
        }).ToArray();
        var grounded = typeof(BodyConstraintCommandInteractor).GetField("mGroundedIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        typeof(System.Windows.Forms.Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(c.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Tab) });
        Assert.Equal(1, grounded.GetValue(interactor));

        selection.GetSelectionSet().Remove(faces[1]);
        interactor.CommandStateEventSink(selection, new SelectionCommandStateEventArgs { mSelectionSet = selection.GetSelectionSet(),
            mSelectionStateContext = SelectionCommandStateEventArgs.SelectionStateContext.E_UNSELECT_APARAMETER });
        selection.Select(faces[1], null);
        Assert.Equal(0, grounded.GetValue(interactor));
    }

    // the framework asks the interactor before it takes a pick (E_SELECT_QUERY): only a face, not the first face again,
    // only on the first face's component, and no third face
    [Fact]
    public void BodyConstraint_PickQuery_AdmitsTwoDifferentFacesOfOneComponent()
    {
        Application app = Start();
        var document = Document(app);
        var component = (FreewayComponent)document.RootComponent;
        var instance = new FreewayComponentInstance { Child = component };
        var other = new FreewayComponentInstance { Child = new FreewayComponent(document) };
        Func<FreewayComponentInstance, int, PathedObject> face = (owner, i) =>
        {
            var path = new PathedObject(owner);
            path.Push(new FreewayFace(null) { ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(1, i)) });
            return path;
        };

        app.CommandManager.Commands[Names.Commands.BodyConstraintCommand].Execute();
        var interactor = Assert.IsType<BodyConstraintCommandInteractor>(document.Interactors.ActiveInteractor);
        var selection = interactor.CommandStates.OfType<SelectionCommandState>().Single();
        Func<PathedObject, bool> permitted = path =>
        {
            var query = new Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext(app, document, new Autodesk.Catalyst.Components.Framework.Selections.Selection(path));
            interactor.CommandStateEventSink(selection, new SelectionCommandStateEventArgs
                { mSelectionStateContext = SelectionCommandStateEventArgs.SelectionStateContext.E_SELECT_QUERY, mSelectionSet = selection.GetSelectionSet(), mSelectionEventContext = query });
            return query.IsPermitted;
        };

        Assert.False(permitted(new PathedObject(instance)));
        Assert.True(permitted(face(instance, 1)));
        selection.Select(face(instance, 1), null);
        Assert.False(permitted(face(instance, 1)));
        Assert.False(permitted(face(other, 2)));
        Assert.True(permitted(face(instance, 2)));
        selection.Select(face(instance, 2), null);
        Assert.False(permitted(face(instance, 3)));
    }

    [Fact]
    public void SimpleMeasure_OnAModelSheet_StartsTheMeasureModeAndEndsWithIt()
    {
        Application app = Start();
        var document = Document(app);

        app.CommandManager.Commands[Names.Commands.SimpleMeasureCommand].Execute();
        var interactor = Assert.IsType<MeasureInteractor>(document.Interactors.ActiveInteractor);
        Autodesk.Catalyst.Freeway.CommandFramework.Measure.FreewaySimpleMeasureMode measure = Autodesk.Catalyst.Freeway.CommandFramework.Measure.FreewaySimpleMeasureMode.Instance(app);
        Assert.True(measure.mbStartFrCmd);

        Autodesk.Catalyst.Freeway.CommandFramework.Measure.FreewaySimpleMeasureMode.DeActivateMeasureMode();
        Assert.IsNotType<MeasureInteractor>(document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void SimpleMeasure_OnADrawingSheet_EndsAtOnce_ThenRunsOnTheModelSheet()
    {
        Application app = Start();
        var document = Document(app);
        document.AddSheet2D();

        app.CommandManager.Commands[Names.Commands.SimpleMeasureCommand].Execute();
        Assert.IsNotType<MeasureInteractor>(document.Interactors.ActiveInteractor);

        document.ActiveModelSheet = document.Sheet3D;
        app.CommandManager.Commands[Names.Commands.SimpleMeasureCommand].Execute();
        Assert.IsType<MeasureInteractor>(document.Interactors.ActiveInteractor);
        Autodesk.Catalyst.Freeway.CommandFramework.Measure.FreewaySimpleMeasureMode.DeActivateMeasureMode();
    }
}
