using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Xunit;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the plug-in and its
// translators; each job then runs on a small file or document.
public class ParasolidTranslatorTests
{
    static Application Start()
    {
        return ModellerStart.Run();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(file, "**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************\n**END_OF_HEADER*****************************************************************\n");
        return file;
    }

    [Fact]
    public void Start_ListsBothTranslators_OpenMakesADocument()
    {
        Application application = Start();
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "ParasolidBinaryTranslator");
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "ParasolidTextTranslator");

        Translator translator = application.Translators.GetTranslatorForFilename("part.x_t");
        Assert.Equal("ParasolidTextTranslator", translator.UniqueIdentifier);
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part045.x_t");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document of the application
        int before = application.Documents.Count;
        Assert.True(translator.Open(options).Succeeded);
        Assert.Equal(before + 1, application.Documents.Count);
        // the framework names the document from its file
        Assert.Equal("part045", application.Documents[before].DisplayName);
    }

    [Fact]
    public void ExportRenamesTheDocumentAndWritesNothing_ImportGoesIntoTheActiveDocument()
    {
        Application application = Start();
        Translator translator = application.Translators.GetTranslatorForFilename("part.X_B");
        Assert.Equal("ParasolidBinaryTranslator", translator.UniqueIdentifier);
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        string target = Path.Combine(Path.GetTempPath(), "export045.x_b");
        File.Delete(target);

        var export = translator.CreateExportOptions();
        export.Document = document;
        export.FileName = target;
        Assert.True(translator.Export(export).Succeeded);
        Assert.Equal("export045", document.DisplayName);
        Assert.False(File.Exists(target)); // the kernel's writer is not rebuilt

        application.ActiveDocument = document;
        var import = translator.CreateImportOptions();
        import.FileName = SmallFile("import045.x_b");
        TranslatorImportResults results = translator.Import(import);
        Assert.True(results.Succeeded);
        Assert.Null(results.ComponentInstance);
        Assert.False(document.Translating);
    }
}
