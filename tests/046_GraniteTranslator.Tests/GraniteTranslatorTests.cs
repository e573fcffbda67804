using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Xunit;

// The modeller's start (behind its time-out check, ../ModellerStart.cs) loads the translator; each job
// then runs on a small file or document.
public class GraniteTranslatorTests
{
    static Application Start()
    {
        // the busy cursor Design Data\Loader2.ani in the shared settings
        string settings = Path.Combine(Path.GetTempPath(), "046-settings");
        Directory.CreateDirectory(Path.Combine(settings, "Design Data"));
        File.WriteAllBytes(Path.Combine(Path.Combine(settings, "Design Data"), "Loader2.ani"), new byte[] { (byte)'R', (byte)'I', (byte)'F', (byte)'F', 4, 0, 0, 0, (byte)'A', (byte)'C', (byte)'O', (byte)'N' });
        Environment.SetEnvironmentVariable("CATALYST_GLOBAL_SETTINGS", settings);

        return ModellerStart.Run();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(file, "granite\n");
        return file;
    }

    [Fact]
    public void Start_ListsTheTranslator_OpenMakesADocument()
    {
        Application application = Start();
        Assert.Contains(application.Translators, t => t.UniqueIdentifier == "GraniteTranslator" && t.FileFilterExtensions == "*.g" && t.FileFilterDescription == "Granite Files (*.g;)");

        Translator translator = Application.ApplicationInstance.Translators.GetTranslatorForFilename("part.g");
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part046.g");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document
        TranslatorOpenResults results = translator.Open(options);
        Assert.True(results.Succeeded);
        Assert.Single(results.Documents);
    }

    [Fact]
    public void ExportWritesTheBodies_OpenAndImportOfTheFileGiveThemBack()
    {
        Application application = Start();
        Translator translator = application.Translators.GetTranslatorForFilename("part.g");
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        document.RootComponent.AddBody(new FreewayBody(document.RootComponent.Bodies) { FreewayName = "Body1" });
        string target = Path.Combine(Path.GetTempPath(), "export046.g");
        File.Delete(target);
        var export = translator.CreateExportOptions();
        export.Document = document;
        export.FileName = target;
        Assert.True(translator.Export(export).Succeeded);
        Assert.Equal("export046", document.DisplayName);
        // the kernel stand-in writes its own file format, and reads it back into a new document
        TranslatorOpenOptions open = translator.CreateOpenOptions();
        open.FileName = target;
        var opened = (FreewayDocument)Assert.Single(translator.Open(open).Documents);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(opened.RootComponent.Bodies)).FreewayName);
        application.ActiveDocument = document;
        var import = translator.CreateImportOptions();
        import.FileName = target;
        TranslatorImportResults results = translator.Import(import);
        Assert.True(results.Succeeded);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(((FreewayComponentInstance)results.ComponentInstance).Child.Bodies)).FreewayName);
        Assert.False(document.Translating);
    }
}
