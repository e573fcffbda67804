using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.Translators.Inventor;
using Xunit;

public class InventorTranslatorTests
{
    static string Start()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(LIDSTranslator).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Application.ApplicationInstance.RegisteredTypeFactories.Add(FreewayDocumentFactory.Instance);
        return output.ToString();
    }

    static string SmallFile(string name)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllBytes(file, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
        return file;
    }

    [Fact]
    public void Start_ListsThePlugInAndTranslator_OpenMakesADocument()
    {
        string output = Start();
        Assert.Contains("activated Autodesk.Catalyst.Freeway.Translators.Inventor", output);
        Assert.Contains("translator Inventor Translator", output);
        Assert.Contains("*.iam;*.ipt", output);

        Translator translator = Application.ApplicationInstance.Translators.GetTranslatorForFilename("a.ipt");
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part20a.ipt");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document
        TranslatorOpenResults results = translator.Open(options);
        Assert.True(results.Succeeded);
        Assert.Single(results.Documents);
    }

    [Fact]
    public void Import_GoesIntoTheActiveDocument_WithoutAnApplicationDoesNothing()
    {
        Start();
        Application application = Application.ApplicationInstance;
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        application.ActiveDocument = document;

        ITranslator translator = new LIDSTranslator();
        var import = translator.TranslatorForImport.CreateImportOptions();
        import.FileName = SmallFile("import20a.iam");
        Assert.True(translator.TranslatorForImport.Import(import).Succeeded);   // not activated: nothing done

        translator.OnActivate(application);
        TranslatorImportResults results = translator.TranslatorForImport.Import(import);
        Assert.True(results.Succeeded);
        Assert.Null(results.ComponentInstance);
        Assert.False(document.Translating);
        translator.OnDeactivate();
    }
}
