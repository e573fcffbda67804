using System;
using System.IO;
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
        return ModellerStart.Run(typeof(DWGTranslator).Assembly.Location);
    }

    [Fact]
    public void Start_ListsBothTranslators_DwgOpenStopsAtTheNameManager_SaveFails()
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
        // the name manager (036's native half, lost) is then suspended for the load: the job stops there.
        var stop = Assert.Throws<DllNotFoundException>(() => dwg.Open(open));
        Assert.Contains("FITag", stop.Message);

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
