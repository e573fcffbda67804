using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands;
using Xunit;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the plug-in host
// loads the view layout plug-in (activate, commands, UI); commands then run by name on a small document.
public class ViewLayoutCommandsTests
{
    static Application Start()
    {
        TextWriter console = Console.Out;
        Console.SetOut(TextWriter.Null);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(ViewLayoutCommandPlugIn).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        return Application.ApplicationInstance;
    }

    static FreewayDocument Document(Application app)
    {
        var window = new ModelWindow();
        var document = new FreewayDocument { DefaultWindow = window };
        window.ModelDocument = document;
        document.Sheet3D = new ModelSheet3D();
        app.ActiveDocument = document;
        return document;
    }

    [Fact]
    public void PlugIn_RegistersViewAndSheetCommands()
    {
        Application app = Start();
        foreach (string name in new[] { "NamedViewCommand", "SliceGraphicsCommand", "RedefineNamedViewCommand", "BackgroundCommand",
            "ToggleTransparencyCommand", "AlternateZoomDirectionCommand", "ToggleAntialiasingCommand", "ToggleAdaptivePerformanceCommand",
            "ZebraEffect", "AddSheet2DCommand", "SheetPropsCommand", "BorderPropsCommand", "SwitchSheetCommand", "InsertViewCommand",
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
    public void SheetPropsCommand_DialogOk_RenamesTheSheetThroughItsRequest()
    {
        Application app = Start();
        FreewayDocument document = Document(app);
        app.CommandManager.Commands["AddSheet2DCommand"].Execute();
        FreewayDrawingLayout layout = ((FreewaySheet2D)document.ActiveModelSheet).FreewayModel2D.Layout;
        layout.DisplayName = "Sheet1";
        layout.PageSize = new FreewayPageSize("A3");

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
}
