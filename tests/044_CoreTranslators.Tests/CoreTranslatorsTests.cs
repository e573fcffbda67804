using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Xunit;
using WinForms = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the translators of the
// assembly (activated and listed with their extensions); each job then runs on a small document.
public class CoreTranslatorsTests
{
    static Application Start()
    {
        return ModellerStart.Run();
    }

    [Fact]
    public void Start_ListsBothTranslators_DwgOpenFailsToLoad_SaveAsFails()
    {
        Application application = Start();
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "DWG Translator" && t.FileFilterExtensions == "*.dwg");
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "DWF Translator" && t.FileFilterExtensions == "*.dwf");
        Translator dwg = Application.ApplicationInstance.Translators.GetTranslatorForFilename("part.DWG");

        string file = Path.Combine(Path.GetTempPath(), "part044.dwg");
        File.WriteAllText(file, "AC1027");
        TranslatorOpenOptions open = dwg.CreateOpenOptions();
        open.FileName = file;
        // The lock and version checks (025's native stand-in: not locked, no modeller document in the drawing) pass;
        // run as automation (no notice box), a new shown document of the default type (048's Open, in the start's shown
        // main frame) gets the drawing loaded by 024's native stand-in, which has no drawing database: the load fails,
        // the user is warned and the failed document's frame, closed while the warning is up, closes once it is gone
        // (the document with it); Open reports the failure.
        open.IsRunAutomation = true;
        open.OpenVisibly = true;
        application.MDIParent.Window.Show();
        string warning = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal);
            if (box == null) return;
            System.Windows.Forms.Application.Idle -= idle;
            warning = box.Text;
            box.Close();
        };
        System.Windows.Forms.Application.Idle += idle;
        Assert.False(dwg.Open(open).Succeeded);
        Assert.Equal(application.ApplicationInformation.Name, warning);
        Assert.Empty(application.Documents);

        // Save As exports the document (as 048's command does) through FIFileSaveRequest and 024's native stand-in,
        // which has no drawing database to write: the export fails.
        var document = application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        TranslatorExportOptions export = dwg.CreateExportOptions();
        export.Document = document;
        export.FileName = file;
        Assert.False(dwg.Export(export).Succeeded);
    }

    [Fact]
    public void DwfExport_ReportsFailure()
    {
        Application application = Start();
        var document = application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        Translator dwf = application.Translators.GetTranslatorForFilename("part.dwf");
        TranslatorExportOptions export = dwf.CreateExportOptions();
        export.Document = document;
        export.FileName = Path.Combine(Path.GetTempPath(), "part044.dwf");
        // 038's export request runs and reports a failed status here
        Assert.False(dwf.Export(export).Succeeded);
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    [Fact]
    public void SaveAs_OffersWholeTypes_ExportsTheActiveDocumentThroughTheDwgTranslator()
    {
        // the start's folder holds 048's command plug-in beside the translators
        Application application = Start();
        var document = application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        string file = Path.Combine(Path.GetTempPath(), "saveas044-" + Guid.NewGuid().ToString("N") + ".dwg");
        // the user reads the file types, types the name and presses Save
        string[] types = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Form dialog = WinForms.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && All(f).OfType<Button>().Any(b => b.Text == "Save"));
            if (dialog == null) return;
            WinForms.Idle -= idle;
            types = All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).Items.Cast<object>().Select(i => i.ToString()).ToArray();
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
        };
        WinForms.Idle += idle;
        application.CommandManager.Commands["FreewayFileSaveAsCommand"].Execute();

        // the exporters' whole entries, the default (drawing) one first, with 048's 2010 drawing entry spliced in after it
        Assert.Equal(new[] { "DWG Files (*.dwg)", "AutoCAD 2010 Files (*.dwg)" }, types.Take(2));
        Assert.All(types.Skip(2), t => Assert.Contains(application.Translators, x => x.FileFilterDescription == t && x.UniqueIdentifier != "DWG Translator"));
        // the DWG translator exports the active document: named after the file; 024's native stand-in writes nothing, so
        // the export fails and the file stays off the recent list
        Assert.Equal(Path.GetFileNameWithoutExtension(file), document.DisplayName);
        Assert.DoesNotContain(application.ApplicationMenu.MostRecentlyUsed.ReadMRUList(), e => e.FullFilePath.StartsWith(file));
    }

    [Fact]
    public void InsertFromRecent_ADrawing_NoTranslatorOfTheAskedCapabilitiesTakesIt()
    {
        Application application = Start();
        application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        string file = Path.Combine(Path.GetTempPath(), "insert044.dwg");
        File.WriteAllText(file, "AC1027");
        // the recognizer of 048's insert (capabilities 1092: import or update) does not take the drawing's translator, which
        // imports only a document 106's insert opened: nothing imported
        application.CommandManager.Commands["FileInsertFromMRUCommand"].Execute(new ApplicationMenuDocuemntItem(file) { FullName = file });
        Assert.DoesNotContain(application.ApplicationMenu.MostRecentlyUsed.ReadMRUList(), e => e.FullFilePath == file);
    }
}
