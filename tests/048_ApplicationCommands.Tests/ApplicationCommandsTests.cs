using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using RegisteredTypes = Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Xunit;
using Application = System.Windows.Forms.Application;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using Control = System.Windows.Forms.Control;

// The modeller's start stops at its time-out date (100), so the tests begin behind it (../ModellerStart.cs): its
// folder holds this part's plug-in, which registers the commands; each runs by name on the start's documents.
public class ApplicationCommandsTests
{
    static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    // The file types the last answered dialog offered.
    static string[] s_Types;

    // Answers the file dialog as a user would: reads the file types, types the name and presses its Save button.
    static void AnswerFileDialog(string fileName)
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && All(f).OfType<Button>().Any(b => b.Text == "Save"));
            if (dialog == null) return;
            Application.Idle -= idle;
            s_Types = All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).Items.Cast<object>().Select(i => i.ToString()).ToArray();
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
            All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
        };
        Application.Idle += idle;
    }

    [Fact]
    public void SaveAs_WritesTheChosenFile_PutsItAtTheTopOfTheRecentDocuments()
    {
        // the modeller's start behind its check (../ModellerStart.cs); its folder holds the granite translator (046),
        // whose export writes the file (the kernel stand-in's format) and reports success
        var app = ModellerStart.Run();
        app.Documents.Add(RegisteredTypes.FreewayDocument);
        string file = Path.Combine(Path.GetTempPath(), "saveas048-" + Guid.NewGuid().ToString("N") + ".g");

        AnswerFileDialog(file);
        app.CommandManager.Commands["FreewayFileSaveAsCommand"].Execute();

        Assert.True(File.Exists(file));
        IMRUEntry recent = app.ApplicationMenu.MostRecentlyUsed.ReadMRUList().First();
        Assert.Equal(file, recent.FullFilePath);
        Assert.Equal(Environment.UserName, recent.LastSavedBy);
    }

    [Fact]
    public void SaveAsDwf_FromTheStartsOwnTranslators_EndsInThePublishersAnswer()
    {
        // no translator named: the start's own folder holds the drawing translators (044), so the type list is whole
        var app = ModellerStart.Run();
        var document = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        document.RootComponent.ReferencedComponentInstances.Add(new Autodesk.Catalyst.Components.Model.Objects.ComponentInstance { Child = new FreewayComponent(document) });
        string file = Path.Combine(Path.GetTempPath(), "saveas048-" + Guid.NewGuid().ToString("N") + ".dwf");

        AnswerFileDialog(file);
        app.CommandManager.Commands["FreewayFileSaveAsCommand"].Execute();

        Assert.Equal(new[] { "DWG Files (*.dwg)", "AutoCAD 2010 Files (*.dwg)" }, s_Types.Take(2));
        Assert.Contains("DWF Files (*.dwf)", s_Types);
        // the DWF translator's own options reach 023's exporter; its publisher (native stand-in) writes nothing, which
        // the document reports in the status bar; the file stays off the recent list
        Assert.Equal(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_DWF_UNKNOWN_FAILURE, app.StatusBarText);
        Assert.DoesNotContain(app.ApplicationMenu.MostRecentlyUsed.ReadMRUList(), e => e.FullFilePath.StartsWith(file));
    }

    [Fact]
    public void OpenFromRecent_AMissingFile_SaysSoInTheHostsTaskDialog()
    {
        var app = ModellerStart.Run();
        string file = Path.Combine(Path.GetTempPath(), "gone048-" + Guid.NewGuid().ToString("N") + ".ipt");
        string said = null;
        // the host's task dialog is modal: read and closed with its OK button, as a user would
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Stop();
            said = dialog.Text + ": " + string.Join(" ", All(dialog).OfType<Label>().Select(l => l.Text));
            All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        };
        timer.Start();
        // the application menu's recent entry hands itself to the command
        app.CommandManager.Commands["FileOpenFromMRUCommand"].Execute(new ApplicationMenuDocuemntItem(file) { FullName = file });
        Assert.Equal(app.ApplicationInformation.Name + ": The file " + file + " was not found.", said);
    }

    [Fact]
    public void OpenFromRecent_AFileWithoutExtension_NoTranslatorTakesIt_NothingOpens()
    {
        var app = ModellerStart.Run();
        string file = Path.Combine(Path.GetTempPath(), "noext048-" + Guid.NewGuid().ToString("N"));
        File.WriteAllText(file, "x");
        int before = app.Documents.Count;
        // the entry names no translator: the prt check reads the (empty) extension, no translator recognizes the file
        app.CommandManager.Commands["FileOpenFromMRUCommand"].Execute(new ApplicationMenuDocuemntItem(file) { FullName = file });
        Assert.Equal(before, app.Documents.Count);
    }

    [Fact]
    public void InsertFromRecent_AWrittenFile_PlacesItsBodiesInTheActiveDocument()
    {
        // a granite file (046, in the start's folder) written by its translator with one body
        var app = ModellerStart.Run();
        var source = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        source.RootComponent.AddBody(new FreewayBody(source.RootComponent.Bodies) { FreewayName = "Body1" });
        string file = Path.Combine(Path.GetTempPath(), "insert048-" + Guid.NewGuid().ToString("N") + ".g");
        var export = app.Translators.GetTranslatorForFilename(file).CreateExportOptions();
        export.Document = source;
        export.FileName = file;
        app.Translators.GetTranslatorForFilename(file).Export(export);

        // the recent entry inserts it into the active document: a new component holding the body
        var target = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        app.ActiveDocument = target;
        app.CommandManager.Commands["FileInsertFromMRUCommand"].Execute(new ApplicationMenuDocuemntItem(file) { FullName = file });
        var inserted = (FreewayComponentInstance)Assert.Single(target.RootComponent.ReferencedComponentInstances);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(inserted.Child.Bodies)).FreewayName);
        Assert.Equal(file, app.ApplicationMenu.MostRecentlyUsed.ReadMRUList().First().FullFilePath);
    }

    // A new component (106) made in the document, made active, in its root with the model's instance selected.
    static void NewComponentIn(ModellerApplication app, FreewayDocument document)
    {
        app.ActiveDocument = document;
        document.SelectionSet.Add(new TypedPathedObject<object, object>(document.Sheet3D.Model.ComponentInstance));
        app.CommandManager.Commands["NewComponentCommand"].Execute();
    }

    [Fact]
    public void Undo_TakesBackTheActiveDocumentsChangesOnly()
    {
        // a new component (106) made in B, then in D, each in its document's root with the model's instance selected
        var app = ModellerStart.Run();
        var b = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        var d = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        foreach (var document in new[] { b, d })
        {
            NewComponentIn(app, document);
            Assert.Single(document.RootComponent.ReferencedComponentInstances);
        }

        // D's change undone, D has nothing more to undo: one more Undo in D leaves B's change
        Command undo = app.CommandManager.Commands["Undo"];
        undo.Execute();
        Assert.Empty(d.RootComponent.ReferencedComponentInstances);
        Assert.False(undo.Enabled);
        undo.Execute();
        Assert.Single(b.RootComponent.ReferencedComponentInstances);

        // in B, Undo takes B's
        app.ActiveDocument = b;
        Assert.True(undo.Enabled);
        undo.Execute();
        Assert.Empty(b.RootComponent.ReferencedComponentInstances);
    }

    [Fact]
    public void Redo_BringsBackTheActiveDocumentsChange_AfterAChangeInAnother()
    {
        // B's new component undone, then a new component in D: B's Redo is on and brings B's back
        var app = ModellerStart.Run();
        var b = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        var d = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        NewComponentIn(app, b);
        app.CommandManager.Commands["Undo"].Execute();
        NewComponentIn(app, d);
        app.ActiveDocument = b;
        Command redo = app.CommandManager.Commands["Redo"];
        Assert.True(redo.Enabled);
        redo.Execute();
        Assert.Single(b.RootComponent.ReferencedComponentInstances);

        // a new change in B still empties B's Redo
        app.CommandManager.Commands["Undo"].Execute();
        NewComponentIn(app, b);
        Assert.False(redo.Enabled);
    }

    [Fact]
    public void AChangeInB_WhileCsPasteWaits_IsAnUndoItemOfBs_CsEndAndUndoLeaveIt()
    {
        // C's sketch line copied and pasted (050): after its first apply the copy follows the cursor, its step open
        var app = ModellerStart.Run();
        var c = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        var b = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        app.ActiveDocument = c;
        var sketch = new Sketch(new Sketches(), 0) { ModelDocument = c, ComponentDefinition = c.RootComponent };
        c.Sheet3D.Freeway3DCreationContext.ActiveSketch = sketch;
        var line = new SketchLine(new SketchPoint(new Point3d(1, 2, 0), sketch), new SketchPoint(new Point3d(3, 2, 0), sketch));
        sketch.Curves.Add(line);
        c.SelectionSet.Add(new PathedObject(line));
        app.CommandManager.Commands["CopyObjectsCommand"].Execute();
        app.CommandManager.Commands["PasteObjectsCommand"].Execute();
        ((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)c.Interactors.ActiveInteractor).Apply();

        // a new component in B is B's own undo item
        NewComponentIn(app, b);
        Command undo = app.CommandManager.Commands["Undo"];
        Assert.True(undo.Enabled);

        // C's click ends its paste, C's Undo takes the copy back; B's component stays, B's Undo takes it
        app.ActiveDocument = c;
        app.EventManager.MouseEvents.FireClick(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, c,
            new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0)));
        undo.Execute();
        Assert.Same(line, sketch.Curves.Cast<object>().Single());
        Assert.Single(b.RootComponent.ReferencedComponentInstances);
        app.ActiveDocument = b;
        undo.Execute();
        Assert.Empty(b.RootComponent.ReferencedComponentInstances);
    }

    [Fact]
    public void FileNew_RunByName_ClosesTheDrawingDatabaseAndAddsADocumentOfTheDefaultType()
    {
        // the modeller's start behind its check: the objects plug-in hands over the document type and its service
        var app = ModellerStart.Run();
        int before = app.Documents.Count;
        // the command first closes the drawing database of the current document (025's native stand-in: none is open)
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        Assert.Equal(before + 1, app.Documents.Count);
        Assert.IsType<FreewayDocument>(app.Documents[before]);
    }

    [Fact]
    public void DocumentCommands_RunByName_SwitchActiveDocumentAndSetUnits()
    {
        var app = ModellerStart.Run();
        var first = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        first.Storage.Filename = "/tmp/Part1.dwg";
        var second = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);

        // units: the (active) document takes the units handed to the command
        var units = new Units(second) { LengthDisplayUnit = LengthUnit.Inch };
        app.CommandManager.Commands["SetDocumentUnitsCommand"].Execute(units);
        Assert.Equal(LengthUnit.Inch, second.Units.LengthDisplayUnit);

        // active document: the application menu's document entry names the file to switch to
        var item = new ApplicationMenuDocuemntItem("doc") { FullName = "/tmp/Part1.dwg" };
        app.CommandManager.Commands["SetActiveDocumentCommand"].Execute(item);
        Assert.Same(first, app.ActiveDocument);
    }

    [Fact]
    public void EnableVault_WithNoDocumentOpen_TogglesWithoutABrowser()
    {
        var app = ModellerStart.Run();
        Assert.Null(app.ActiveDocument);
        // no document, so no browser takes the data-server gadget: the button still toggles
        var command = app.CommandManager.Commands["EnableVaultCommand"];
        command.Execute();
        Assert.True(command.Pressed);
        command.Execute();
        Assert.False(command.Pressed);
    }

    class FilterMode : Autodesk.Catalyst.Components.Framework.Selections.FilterSelectionMode
    {
        public Type Admits;
        public override bool IsAllowed(object pathEntry) { return Admits.IsInstanceOfType(pathEntry); }
        public override List<Type> GetSupportedTypes(Autodesk.Catalyst.Components.Framework.Selections.SelectionFilter filter) { return new List<Type> { Admits }; }
    }

    [Fact]
    public void SelectionFilterProxies_FollowTheSelectionMode()
    {
        var app = ModellerStart.Run();
        var command = (CommandEmptyForSelectionFilter)app.CommandManager.Commands["SelectionFilterEmptyCommand"];
        var bodyFilter = command.AddSelectionFilterProxy("Body", new List<Type> { typeof(FreewayBody) });

        // the framework's selection-mode event: the body filter's check box follows what the mode admits
        app.EventManager.SelectionEvents.PushSelectionMode(new FilterMode { Admits = typeof(FreewayBody) });
        Assert.True(bodyFilter.Checked);
        app.EventManager.SelectionEvents.PushSelectionMode(new FilterMode { Admits = typeof(FreewayFace) });
        Assert.False(bodyFilter.Checked);
    }

    [Fact]
    public void CloseAll_WithTheDocumentSelectorShown_ClosesEveryDocument()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        app.Documents.Add(RegisteredTypes.FreewayDocument);
        app.Documents.Add(RegisteredTypes.FreewayDocument);
        // the document selector (056) as the status bar (057) makes it, shown; each close shows it again without the
        // closed document, the last close leaves it hidden
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();

        app.CommandManager.Commands["FreewayFileCloseAllCommand"].Execute();

        Assert.Equal(0, app.Documents.Count);
        Assert.False(selector.IsShowing());
    }
}
