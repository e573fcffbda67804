using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the translator; each job
// then runs on a small file or document.
public class InventorTranslatorTests
{
    static Application Start()
    {
        return ModellerStart.Run();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllBytes(file, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
        return file;
    }

    [Fact]
    public void Start_ListsThePlugInAndTranslator_OpenOfAFileItDoesNotReadFails()
    {
        Application application = Start();
        Assert.Contains(application.PlugIns, p => p.UniqueIdentifier.StartsWith("Autodesk.Catalyst.Freeway.Translators.Inventor"));
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "Inventor Translator" && t.FileFilterExtensions.Contains("*.iam;*.ipt"));

        Translator translator = Application.ApplicationInstance.Translators.GetTranslatorForFilename("a.ipt");
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part20a.ipt");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document; the kernel's stand-in reads no file, so the open fails and hands back no document
        TranslatorOpenResults results = translator.Open(options);
        Assert.False(results.Succeeded);
        Assert.Empty(results.Documents);
    }

    [Fact]
    public void Import_GoesIntoTheActiveDocument()
    {
        Application application = Start();
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        application.ActiveDocument = document;

        Translator translator = application.Translators.GetTranslatorForFilename("a.iam");
        var import = translator.CreateImportOptions();
        import.FileName = SmallFile("import20a.iam");
        TranslatorImportResults results = translator.Import(import);
        Assert.False(results.Succeeded);
        Assert.Null(results.ComponentInstance);
        Assert.False(document.Translating);
    }

    [Fact]
    public void ImportRequest_GoesThroughTheKernelsTranslator_AFileItDoesNotReadFailsTheStatus()
    {
        Start();
        var document = (FreewayDocument)Application.ApplicationInstance.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        var request = new Autodesk.Catalyst.Freeway.Components.FIInventorRequests.FIInventorImportRequest(document,
            (FreewayComponent)document.Sheet3D.Model.ComponentDefinition, SmallFile("request20a.ipt"), false);
        var status = new FreewayStatus();
        // the kernel's translator (a stand-in: no reader) gives no model, so the open parses no features
        document.ProcessChangeRequest(request, ref status);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE, Assert.Single(status.StatusCodes).Message);
        Assert.Null(request.GetInsertedComponentInstance());
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    // Runs the command, reads the file types its dialog offers and cancels it, as a user would.
    static string[] FileTypes(Application application, string command, string button)
    {
        string[] types = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && All(f).OfType<Button>().Any(b => b.Text == button));
            if (dialog == null) return;
            System.Windows.Forms.Application.Idle -= idle;
            types = All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).Items.Cast<object>().Select(i => i.ToString()).ToArray();
            All(dialog).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
        };
        System.Windows.Forms.Application.Idle += idle;
        application.CommandManager.Commands[command].Execute();
        return types;
    }

    [Fact]
    public void OpenAndSaveAs_TheirDialogsOpen_OpenOffersTheTranslatorsWholeEntry_SaveAsOnlyExporters()
    {
        // the start's folder holds 048's commands and the drawing translators (044) beside this one
        Application application = Start();
        application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        // the description (first-commit resource) already holds its patterns: it is the whole entry
        Assert.Contains("Inventor Part (*.ipt) or Inventor Assembly (*.iam)", FileTypes(application, "FreewayFileOpenCommand", "Open"));
        string[] saveAs = FileTypes(application, "FreewayFileSaveAsCommand", "Save");
        Assert.Contains("DWG Files (*.dwg)", saveAs);
        Assert.DoesNotContain(saveAs, t => t.StartsWith("Inventor"));
    }
}
