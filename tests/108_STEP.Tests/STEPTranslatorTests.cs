using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the translator; each job
// then runs on a small file or document.
public class STEPTranslatorTests
{
    static Application Start()
    {
        return ModellerStart.Run();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(file, "ISO-10303-21;\nHEADER;\nENDSEC;\nDATA;\nENDSEC;\nEND-ISO-10303-21;\n");
        return file;
    }

    [Fact]
    public void Start_ListsTheTranslator_OpenAndImportOfAFileNotReadFail()
    {
        Application application = Start();
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "STEP Translator" && t.FileFilterExtensions == "*.stp;*.step"
            && t.FileFilterDescription == "STEP AP214 <3D Rep> data (*.stp,*.step) ;;All Files (*.*)");

        Translator translator = Application.ApplicationInstance.Translators.GetTranslatorForFilename("part.STEP");
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part20a.stp");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document; the kernel's stand-in (no STEP reader) does not read it, and the open says so
        TranslatorOpenResults results = translator.Open(options);
        Assert.False(results.Succeeded);
        application.ActiveDocument = (FreewayDocument)Assert.Single(results.Documents);
        TranslatorImportOptions import = translator.CreateImportOptions();
        import.FileName = options.FileName;
        Assert.False(translator.Import(import).Succeeded);
    }

    [Fact]
    public void ExportWritesTheBodies_OpenAndImportOfTheFileGiveThemBack()
    {
        Application application = Start();
        Translator translator = application.Translators.GetTranslatorForFilename("part.stp");
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        document.RootComponent.AddBody(new FreewayBody(document.RootComponent.Bodies) { FreewayName = "Body1" });
        var export = translator.CreateExportOptions();
        export.Document = document;
        export.FileName = Path.Combine(Path.GetTempPath(), "export20a.stp");
        File.Delete(export.FileName);
        Assert.True(translator.Export(export).Succeeded);
        Assert.Equal("export20a", document.DisplayName);
        // the kernel stand-in writes its own file format, and reads it back into a new document
        TranslatorOpenOptions open = translator.CreateOpenOptions();
        open.FileName = export.FileName;
        var opened = (FreewayDocument)Assert.Single(translator.Open(open).Documents);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(opened.RootComponent.Bodies)).FreewayName);
        application.ActiveDocument = document;
        var import = translator.CreateImportOptions();
        import.FileName = export.FileName;
        TranslatorImportResults results = translator.Import(import);
        Assert.True(results.Succeeded);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(((FreewayComponentInstance)results.ComponentInstance).Child.Bodies)).FreewayName);
        Assert.False(document.Translating);
    }
    [Fact]
    public void SaveAndExportToAFolderNotThere_Fail()
    {
        Application application = Start();
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        string file = Path.Combine(Path.GetTempPath(), "no-folder-20a", "save20a.stp");
        ITranslator step = new Autodesk.Catalyst.Freeway.Translators.STEP.STEPTranslator();
        Assert.False(step.TranslatorForSave.Save(new TranslatorSaveOptions { Document = document, FileName = file }).Succeeded);
        Translator translator = application.Translators.GetTranslatorForFilename("part.stp");
        var export = translator.CreateExportOptions();
        export.Document = document;
        export.FileName = file;
        Assert.False(translator.Export(export).Succeeded);
    }

    [Fact]
    public void Requests_GoThroughTheKernelsTranslator_AFileItDoesNotReadOrWriteFailsTheStatus()
    {
        Start();
        var document = (FreewayDocument)Application.ApplicationInstance.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        var component = (FreewayComponent)document.Sheet3D.Model.ComponentDefinition;

        // the kernel's translator (a stand-in: no STEP reader) gives no model for a file it did not write
        var status = new FreewayStatus();
        var import = new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FISTEPImportRequest(document, component, SmallFile("request20a.stp"), true);
        document.ProcessChangeRequest(import, ref status);
        Assert.False(status.IsOK());
        Assert.Null(import.GetInsertedComponentInstance());

        status = new FreewayStatus();
        // nor is a file written to a folder that is not there
        document.ProcessChangeRequest(new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FISTEPExportRequest(document, component, Path.Combine(Path.GetTempPath(), "no-folder-20a", "request20a-out.stp")), ref status);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE, Assert.Single(status.StatusCodes).Message);
    }
}
