using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Translators.CoreTranslators;
using Xunit;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the translators of the
// assembly (activated and listed with their extensions); each job then runs on a small document.
public class CoreTranslatorsTests
{
    static Application Start()
    {
        return ModellerStart.Run();
    }

    [Fact]
    public void Start_ListsBothTranslators_DwgOpenFailsToLoad_SaveFails()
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
        // run as automation (no notice box), a new document of the default type gets the drawing loaded by 024's
        // native stand-in, which has no drawing database: the load fails, the failed document's frame is closed (the
        // document with it) and the user is warned; Open reports the failure.
        open.IsRunAutomation = true;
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

        // A document with changes is written by FIFileSaveRequest through 024's native stand-in, which has no drawing
        // database to write: the save fails and the document keeps its changes.
        ITranslator translator = new DWGTranslator();
        translator.OnActivate(Application.ApplicationInstance);
        var document = new FreewayDocument { Dirty = true };
        Assert.False(translator.TranslatorForSave.Save(new TranslatorSaveOptions { Document = document, FileName = file }).Succeeded);
        Assert.True(document.IsDirty());
    }

    [Fact]
    public void DwfSave_ReportsFailure_WithOrWithoutChanges()
    {
        Start();
        ITranslator translator = new DWFTranslator();
        translator.OnActivate(Application.ApplicationInstance);
        string file = Path.Combine(Path.GetTempPath(), "part044.dwf");

        var clean = new FreewayDocument();
        Assert.False(translator.TranslatorForSave.Save(new TranslatorSaveOptions { Document = clean, FileName = file }).Succeeded);

        var changed = new FreewayDocument { Dirty = true };
        changed.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = new FreewayComponent(changed) } };
        Assert.False(translator.TranslatorForSave.Save(new TranslatorSaveOptions { Document = changed, FileName = file }).Succeeded);
        // 038's export request ran and reported a failed status here, so the document keeps its changes.
        Assert.True(changed.IsDirty());
    }
}
