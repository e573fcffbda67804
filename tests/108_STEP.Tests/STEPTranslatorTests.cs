using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.Translators.STEP;
using Xunit;

public class STEPTranslatorTests
{
    static string Start()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(STEPTranslator).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Application.ApplicationInstance.RegisteredTypeFactories.Add(FreewayDocumentFactory.Instance);
        return output.ToString();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(file, "ISO-10303-21;\nHEADER;\nENDSEC;\nDATA;\nENDSEC;\nEND-ISO-10303-21;\n");
        return file;
    }

    [Fact]
    public void Start_ListsTheTranslator_OpenMakesADocument()
    {
        string output = Start();
        Assert.Contains("translator STEP Translator", output);
        Assert.Contains("*.stp;*.step \"STEP AP214 <3D Rep> data (*.stp,*.step) ;;All Files (*.*)\"", output);

        Translator translator = Application.ApplicationInstance.Translators.GetTranslatorForFilename("part.STEP");
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part20a.stp");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document
        TranslatorOpenResults results = translator.Open(options);
        Assert.True(results.Succeeded);
        Assert.Single(results.Documents);
    }

    [Fact]
    public void ExportRenamesTheDocument_ImportGoesIntoTheActiveDocument()
    {
        Start();
        Application application = Application.ApplicationInstance;
        ITranslator translator = new STEPTranslator();
        translator.OnActivate(application);
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);

        var export = translator.TranslatorForExport.CreateExportOptions();
        export.Document = document;
        export.FileName = Path.Combine(Path.GetTempPath(), "export20a.stp");
        Assert.True(translator.TranslatorForExport.Export(export).Succeeded);
        Assert.Equal("export20a", document.DisplayName);

        application.ActiveDocument = document;
        var import = translator.TranslatorForImport.CreateImportOptions();
        import.FileName = SmallFile("import20a.step");
        TranslatorImportResults results = translator.TranslatorForImport.Import(import);
        Assert.True(results.Succeeded);
        Assert.Null(results.ComponentInstance);
        Assert.False(document.Translating);
    }
}
