using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands;
using Xunit;
using FreewayEnvironment = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the view layout plug-in (activate, commands, UI); commands then run by name on the start's document.
public class ViewLayoutCommandsTests
{
    static Application Start(params string[] before)
    {
        ModellerStart.Run(before.Concat(new[] { typeof(ViewLayoutCommandPlugIn).Assembly.Location }).ToArray());
        return Application.ApplicationInstance;
    }

    static FreewayDocument Document(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    [Fact]
    public void PlugIn_RegistersViewAndSheetCommands()
    {
        Application app = Start();
        foreach (string name in new[] { "NamedViewCommand", "SliceGraphicsCommand", "RedefineNamedViewCommand", "BackgroundCommand",
            "ToggleTransparencyCommand", "AlternateZoomDirectionCommand", "ToggleAntialiasingCommand", "ToggleAdaptivePerformanceCommand",
            "CommandZebraEffect", "AddSheet2DCommand", "SheetPropsCommand", "BorderPropsCommand", "SwitchSheetCommand", "InsertViewCommand",
            "ResizeMoveViewCommand", "ViewPropertiesCommand", "TitleBlockCommand" })
            Assert.True(app.CommandManager.Commands.ContainsKey(name), name);
    }

    [Fact]
    public void SheetCommands_AddSheetThenSwitchBackByName()
    {
        Application app = Start();
        FreewayDocument document = Document(app);

        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        FreewaySheet2D sheet = Assert.IsType<FreewaySheet2D>(document.ActiveModelSheet);

        Command switchSheet = app.CommandManager.Commands["SwitchSheetCommand"];
        switchSheet.ExecuteContext = 0;
        switchSheet.Execute();
        Assert.Same(document.Sheet3D, document.ActiveModelSheet);
    }

    [Fact]
    public void SheetCommands_LeaveTheEnvironmentOfTheSheetTheyMakeActive_AndRaiseItsChange()
    {
        Application app = Start();
        Document(app);
        var environments = ((Autodesk.Catalyst.Freeway.Components.Application.Objects.Application)app).EnvironmentManager;
        int changes = 0;
        app.ApplicationEvents.OnEnvironmentChanged += context => changes++;
        Command switchSheet = app.CommandManager.Commands["SwitchSheetCommand"];
        // New 2D Sheet, then SwitchSheet to 0, to 1 and with no sheet id: each environment, each change raised but the last's
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        Assert.Equal((FreewayEnvironment.ENVIRONMENT_2D, 1), (environments.ActiveEnvironment, changes));
        switchSheet.Execute(0);
        Assert.Equal((FreewayEnvironment.ENVIRONMENT_3D, 2), (environments.ActiveEnvironment, changes));
        switchSheet.Execute(1);
        Assert.Equal((FreewayEnvironment.ENVIRONMENT_2D, 3), (environments.ActiveEnvironment, changes));
        switchSheet.Execute(null);
        Assert.Equal((FreewayEnvironment.ENVIRONMENT_2D, 3), (environments.ActiveEnvironment, changes));
    }

    [Fact]
    public void AddTags_OnANewDrawingSheet_StartsAndEscEndsIt_ThenStartsOnThe3DSheet()
    {
        Application app = Start(typeof(Autodesk.Catalyst.Freeway.UI.MiscCommands.MiscCommandsPlugIn).Assembly.Location);
        FreewayDocument document = Document(app);
        // Add Tags started: its banner draws, it waits for its picks, Esc in the view ends it
        void StartAndEsc()
        {
            app.CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AddTagsCommand].Execute();
            var interactor = Assert.IsType<Autodesk.Catalyst.Freeway.UI.MiscCommands.AddUserTagCommandInteractor>(document.Interactors.ActiveInteractor);
            Assert.Contains(interactor.CommandStates, s => s is SelectionCommandState && s.IsActive);
            app.EventManager.KeyboardEvents.FireKeyDown(new KeyboardEventContext(app, document.DefaultWindow.ClientWindow, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Escape)));
            Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
        }

        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        StartAndEsc();
        Command switchSheet = app.CommandManager.Commands["SwitchSheetCommand"];
        switchSheet.ExecuteContext = 0;
        switchSheet.Execute();
        StartAndEsc();
    }

    [Fact]
    public void SheetPropsCommand_DialogOk_RenamesTheSheetThroughItsRequest()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        FreewayDrawingLayout layout = ((FreewaySheet2D)document.ActiveModelSheet).FreewayModel2D.Layout;

        var timer = new System.Windows.Forms.Timer { Interval = 1500 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.OfType<SheetPropsForm>().Single();
            form.Controls.Find("sheetNameTextBox", true).Single().Text = "Plan";
            ((System.Windows.Forms.Button)form.Controls.Find("okBtn", true).Single()).PerformClick();
        };
        timer.Start();
        app.CommandManager.Commands["SheetPropsCommand"].Execute();

        Assert.Equal("Plan", layout.DisplayName);
        Assert.False(((FreewaySheet2D)document.ActiveModelSheet).IsEditing);
    }

    [Fact]
    public void BorderAndTitleBlockCommands_OpenTheirDialogsOnTheSheet_CancelLeavesItUnedited()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        FreewaySheet2D sheet = (FreewaySheet2D)document.ActiveModelSheet;
        sheet.FreewayModel2D.Layout.StandardTitleBlockName = "ISO";
        foreach (string name in new[] { "BorderPropsCommand", "TitleBlockCommand" })
        {
            System.Windows.Forms.Form shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 1500 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                shown = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
                Assert.True(sheet.IsEditing);
                ((System.Windows.Forms.Button)shown.CancelButton).PerformClick();
            };
            timer.Start();
            app.CommandManager.Commands[name].Execute();
            Assert.NotNull(shown);
            Assert.False(sheet.IsEditing);
        }
    }

    [Fact]
    public void ViewCommands_RunByName_StartTheirInteractors()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["NamedViewCommand"].Execute();
        Assert.Equal("FreewayNamedViewCmdInteractor", document.Interactors.ActiveInteractor.GetType().Name);

        document = Document(app);
        app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
        var slice = Assert.IsType<SliceGraphicsInteractor>(document.Interactors.ActiveInteractor);
        Assert.Contains(slice.CommandStates, s => s is SelectionCommandState && s.IsActive);
    }

    [Fact]
    public void SliceGraphics_OnAWorkPlane_UndoListsNoSectionPlane_RedoListsOne()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        FreewayComponent root = (FreewayComponent)document.Sheet3D.Model.ComponentInstance.Child;
        // a work plane picked, then Slice applied: its section plane joins the root's section group, one undo step
        document.SelectionSet.Add(new PathedObject(new FreewayWorkPlane(root, new BoundedPlane(new Point3d(0, 0, 1), Vector3d.kAxisX, Vector3d.kAxisY))));
        app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
        ((SliceGraphicsInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();
        FreewaySectionPlane plane = Assert.Single(root.FreewaySectionGroup);

        app.CommandManager.Commands["Undo"].Execute();
        Assert.Empty(root.FreewaySectionGroup);
        app.CommandManager.Commands["Redo"].Execute();
        Assert.Same(plane, Assert.Single(root.FreewaySectionGroup));
    }

    [Fact]
    public void SliceGraphics_TwoWorkPlanesSelectedBeforeIt_SlicesOnTheNewer()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        FreewayComponent root = (FreewayComponent)document.Sheet3D.Model.ComponentInstance.Child;
        // planes at z=0 and z=1 selected in turn, then Slice (a single-selection state) applied: it slices at z=1
        foreach (int z in new[] { 0, 1 })
            document.SelectionSet.Add(new PathedObject(new FreewayWorkPlane(root, new BoundedPlane(new Point3d(0, 0, z), Vector3d.kAxisX, Vector3d.kAxisY))));
        app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
        ((SliceGraphicsInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(1, Assert.Single(root.FreewaySectionGroup).Position.z, 9);
    }

    [Fact]
    public void SliceGraphics_Twice_TheBrowserShowsTheGroupAndBothPlanes_UndoRedoAndAReopenedBrowserFollow()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        FreewayComponent root = (FreewayComponent)document.Sheet3D.Model.ComponentInstance.Child;
        var browsers = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager;
        // the browser's (016) section group node under the component's, a node for each plane under it
        Func<Autodesk.Catalyst.Freeway.Components.Browser.BrowserNode[]> planes = () => browsers.GetBrowserControlFor(document).AssemblyTree.TopComponent.Children
            .Where(n => n.ModelObject.Object == root.FreewaySectionGroup).SelectMany(n => n.Children).ToArray();
        for (int i = 0; i < 2; i++)
        {
            document.SelectionSet.Add(new PathedObject(new FreewayWorkPlane(root, new BoundedPlane(new Point3d(0, 0, i), Vector3d.kAxisX, Vector3d.kAxisY))));
            app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
            ((SliceGraphicsInteractor)document.Interactors.ActiveInteractor).ApplyAndEndCommand();
        }
        object[] both = root.FreewaySectionGroup.ToArray();
        Assert.Equal(2, both.Length);
        Assert.Equal(both, planes().Select(n => n.ModelObject.Object));

        app.CommandManager.Commands["Undo"].Execute();
        Assert.Equal(both.Take(1), planes().Select(n => n.ModelObject.Object));
        app.CommandManager.Commands["Redo"].Execute();
        Assert.Equal(both, planes().Select(n => n.ModelObject.Object));

        // the browser opened again on the document builds the same tree; a plane's node is the kind whose menu offers
        // Delete (the menu's item is the commands plug-in's (113) ribbon control, which this start doesn't load)
        browsers.DisposeControls();
        browsers.CreateControls();
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(document, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Post));
        Assert.Equal(both, planes().Select(n => n.ModelObject.Object));
        Assert.All(planes(), n => Assert.IsType<Autodesk.Catalyst.Freeway.Components.Browser.BrowserSectionPlaneNode>(n));
    }

    [Fact]
    public void Keys_InTheDocumentsView_EscWithNoCommandIsHarmless_F7StartsSlicing()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        foreach (var key in new[] { System.Windows.Forms.Keys.Escape, System.Windows.Forms.Keys.F7 })
            foreach (string handler in new[] { "OnKeyDown", "OnKeyUp" })
                typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(document.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(key) });
        Assert.IsType<SliceGraphicsInteractor>(document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void SliceGraphics_StartedInADocumentThatIsClosed_EscInTheNextEndsItsOwnSlice()
    {
        Application app = Start();
        FreewayDocument d1 = Document(app);
        Document(app);
        app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
        app.CommandManager.Commands["FileClose"].Execute();
        Assert.Same(d1, app.ActiveDocument);

        app.CommandManager.Commands["SliceGraphicsCommand"].Execute();
        app.EventManager.KeyboardEvents.FireKeyDown(new KeyboardEventContext(app, d1.DefaultWindow.ClientWindow, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Escape)));
        Assert.IsNotType<SliceGraphicsInteractor>(d1.Interactors.ActiveInteractor);
    }

    [Fact]
    public void InsertViewCommand_PlacesAViewAndApplyKeepsIt()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        FreewaySheet2D sheet = (FreewaySheet2D)document.ActiveModelSheet;

        app.CommandManager.Commands["InsertViewCommand"].Execute();
        var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
        FreewayDrawingView view = Assert.Single(sheet.FreewayModel2D.Layout.Views);
        Assert.True(sheet.IsEditing);

        interactor.CommandStates.OfType<ViewScaleValueState>().Single().EnterValue(0.5);
        Assert.Equal(0.5, view.Scale);
        interactor.ApplyAndEndCommand();
        Assert.Same(view, Assert.Single(sheet.FreewayModel2D.Layout.Views));
        Assert.False(sheet.IsEditing);
    }

    [Fact]
    public void ViewToggles_TransparencyAdaptivePerformanceZebra_FlipTheirState()
    {
        Application app = Start(typeof(Autodesk.Catalyst.Components.Display.PlugIn.PlugIn).Assembly.Location);
        Document(app);
        app.CommandManager.Commands["ToggleTransparencyCommand"].Execute();
        Assert.True(app.MDIParent.ControlSupport.SupportForRibbon.IsTransparent);

        var settings = (Autodesk.Catalyst.Components.Display.PlugIn.Settings)app.Settings[
            Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier];
        bool adaptive = settings.AdaptivePerformance;
        app.CommandManager.Commands["ToggleAdaptivePerformanceCommand"].Execute();
        Assert.Equal(!adaptive, settings.AdaptivePerformance);

        Command zebra = app.CommandManager.Commands["CommandZebraEffect"];
        zebra.Execute();
        Assert.True(zebra.Pressed);
    }

    [Fact]
    public void AntialiasingAndZoomDirection_FlipTheViewSettingsTheApplicationServiceReads()
    {
        // the modeller's application (100), whose post-initialize loads its view settings
        Application app = Start();
        var service = app.ServiceManager.ApplicationService;
        bool zoom = service.AlternateZoomDirection;
        var effects = service.DesiredIdleRenderEffects;

        app.CommandManager.Commands["AlternateZoomDirectionCommand"].Execute();
        Assert.Equal(!zoom, service.AlternateZoomDirection);
        Assert.Equal(!zoom, app.CommandManager.Commands["AlternateZoomDirectionCommand"].Pressed);
        app.CommandManager.Commands["ToggleAntialiasingCommand"].Execute();
        Assert.NotEqual(effects, service.DesiredIdleRenderEffects);
        app.CommandManager.Commands["ToggleAntialiasingCommand"].Execute();
        Assert.Equal(effects, service.DesiredIdleRenderEffects);
    }

    [Fact]
    public void RedefineNamedViewCommand_RedefinesTheSelectedView_UndoRestoresItAndTheCamera()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var named = new FreewayNamedView { NamedViewName = "Plan", Height = 5 };
        document.NamedViews.Add(named);
        document.SelectionSet.Add(new PathedObject(named));

        app.CommandManager.Commands["RedefineNamedViewCommand"].Execute();
        Assert.Empty(document.SelectionSet);
        Assert.Equal("RedefineNamedViewCommand", app.TransactionManager.GetUndoTransactingUnitName());

        app.TransactionManager.UndoItems.PeekClosest().Undo();
        Assert.Equal(5, named.Height);
        Assert.Equal(5, document.Sheet3D.ActiveCamera.Height);
    }

    [Fact]
    public void BackgroundCommand_KeepsTheSheetsBackgroundInTheDocument_WithAnUndoStep()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        var background = new Autodesk.Catalyst.Components.Display.Common.GroundSkyBackground((IStorageProvider)null);
        document.Sheet3D.Background.ActiveValue = background;

        app.CommandManager.Commands["BackgroundCommand"].Execute();
        Assert.Same(background, document.Background);
        Assert.Equal("Background", Assert.IsType<BackgroundTransaction>(app.TransactionManager.UndoItems.PeekClosest()).UserName);
    }

    [Fact]
    public void DrawingViewCommands_SelectedViewGetsTheManipulator_DoubleClickEditsTheHighlightedView()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        document.NamedViews.Add(new FreewayNamedView { NamedViewName = "Front" });
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        var view = new FreewayDrawingView { RefViewName = "Front", Hightlight = true };
        ((FreewaySheet2D)document.ActiveModelSheet).FreewayModel2D.Layout.AddView(view);

        // At rest a document holds two interactors, the active one the select command's; only then does the resize/move
        // command follow the selection.
        Command select = app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect];
        document.Interactors.Push(new Interactor(select));
        document.Interactors.Push(new Interactor(select));
        app.EventManager.SelectionEvents.FireSelect(new SelectionEventContext(app, document, new Selection(new PathedObject(view))));
        Assert.Same(view, ResizeMoveViewManipulator.mCurManipulator.View);

        app.EventManager.MouseEvents.FireDoubleClick(new MouseEventContext(app, document, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, 600, 400, 0)));
        var interactor = Assert.IsType<FreewayViewPropertiesInteractor>(document.Interactors.ActiveInteractor);
        interactor.CommandStates.OfType<ViewScaleValueState>().Single().EnterValue(2.0);
        interactor.ApplyAndEndCommand();
        Assert.Equal(2.0, view.Scale);
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void ToggleAdaptivePerformance_WithNoDocumentOpen_StillFlipsTheSetting()
    {
        Application app = Start(typeof(Autodesk.Catalyst.Components.Display.PlugIn.PlugIn).Assembly.Location);
        Assert.Null(app.ActiveDocument);
        var settings = (Autodesk.Catalyst.Components.Display.PlugIn.Settings)app.Settings[
            Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier];
        bool adaptive = settings.AdaptivePerformance;
        app.CommandManager.Commands["ToggleAdaptivePerformanceCommand"].Execute();
        Assert.Equal(!adaptive, settings.AdaptivePerformance);
    }

    [Fact]
    public void ViewPropertiesCommand_WithNoHighlightedView_StartsWithoutARequest()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        document.NamedViews.Add(new FreewayNamedView { NamedViewName = "Front" });
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        ((FreewaySheet2D)document.ActiveModelSheet).FreewayModel2D.Layout.AddView(new FreewayDrawingView { RefViewName = "Front" });

        app.CommandManager.Commands["ViewPropertiesCommand"].Execute();
        var interactor = Assert.IsType<FreewayViewPropertiesInteractor>(document.Interactors.ActiveInteractor);
        interactor.ApplyAndEndCommand();
        Assert.NotSame(interactor, document.Interactors.ActiveInteractor);
    }

    [Fact]
    public void ViewPropertiesCommand_OnAViewWhoseNamedViewIsGone_StartsWithNoNamedViewChosen()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        ((FreewaySheet2D)document.ActiveModelSheet).FreewayModel2D.Layout.AddView(new FreewayDrawingView { RefViewName = "Gone", Hightlight = true });

        app.CommandManager.Commands["ViewPropertiesCommand"].Execute();
        var interactor = Assert.IsType<FreewayViewPropertiesInteractor>(document.Interactors.ActiveInteractor);
        Assert.Null(interactor.CommandStates.OfType<GalleryCommandState>().Single(s => s.UniqueIdentifier == "NamedView").SelectedGalleryItem);
    }

    [Fact]
    public void BackgroundCommand_UndoneOnADrawingSheet_RestoresTheDocumentsBackground()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        int drawingSheet = document.ActiveSheetIndex;
        Command switchSheet = app.CommandManager.Commands["SwitchSheetCommand"];
        switchSheet.ExecuteContext = 0;
        switchSheet.Execute();
        var background = new Autodesk.Catalyst.Components.Display.Common.GroundSkyBackground((IStorageProvider)null);
        document.Sheet3D.Background.ActiveValue = background;
        app.CommandManager.Commands["BackgroundCommand"].Execute();

        // back on the drawing sheet, the change is undone
        switchSheet.ExecuteContext = drawingSheet;
        switchSheet.Execute();
        Assert.IsType<FreewaySheet2D>(document.ActiveModelSheet);
        Assert.IsType<BackgroundTransaction>(app.TransactionManager.UndoItems.PeekClosest());
        document.ChangeBackGround(null);
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Same(background, document.Background);
    }
}
