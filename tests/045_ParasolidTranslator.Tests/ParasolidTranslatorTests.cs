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
        // the plug-in goes by its own assembly's identifier, which no other plug-in has
        IPlugIn plugIn = Assert.Single(application.PlugIns, p => p is Autodesk.Catalyst.Freeway.Translators.Parasolid.Plugin.PlugIn);
        Assert.Equal("Autodesk.Catalyst.Freeway.Translators.Parasolid", plugIn.UniqueIdentifier);
        Assert.Single(application.PlugIns, p => p.UniqueIdentifier == plugIn.UniqueIdentifier);

        Translator translator = application.Translators.GetTranslatorForFilename("part.x_t");
        Assert.Equal("ParasolidTextTranslator", translator.UniqueIdentifier);
        TranslatorOpenOptions options = translator.CreateOpenOptions();
        options.FileName = SmallFile("part045.x_t");
        // Open first switches off the current drawing database (025's native stand-in: none is open), then reads the
        // file into a new document of the application
        int before = application.Documents.Count;
        Assert.True(translator.Open(options).Succeeded);
        Assert.Equal(before + 1, application.Documents.Count);
        // the framework names the document from its file, and its frame bears the name
        Assert.Equal("part045", application.Documents[before].DisplayName);
        Assert.Equal("part045", application.Documents[before].DefaultWindow.ClientWindow.Parent.Text);
        // a file the kernel's translator did not write is not read (its stand-in has no Parasolid reader)
        Assert.Empty(((FreewayDocument)application.Documents[before]).RootComponent.Bodies);
    }

    [Fact]
    public void ExportWritesTheBodies_OpenAndImportOfTheFileGiveThemBack()
    {
        Application application = Start();
        Translator translator = application.Translators.GetTranslatorForFilename("part.X_B");
        Assert.Equal("ParasolidBinaryTranslator", translator.UniqueIdentifier);
        var document = (FreewayDocument)application.Documents.Add(Globals.RegisteredTypes.FreewayDocument);
        // a body in the model and one in a component placed in it
        document.RootComponent.AddBody(new FreewayBody(document.RootComponent.Bodies) { FreewayName = "Body1" });
        var placed = (FreewayComponent)document.CreateNewComponent(null).Child;
        placed.AddBody(new FreewayBody(placed.Bodies) { FreewayName = "Body2" });
        string target = Path.Combine(Path.GetTempPath(), "export045.x_b");
        File.Delete(target);
        var export = translator.CreateExportOptions();
        export.Document = document;
        export.FileName = target;
        Assert.True(translator.Export(export).Succeeded);
        Assert.Equal("export045", document.DisplayName);
        Assert.True(File.Exists(target)); // the kernel stand-in's own file format
        // opening the file gives a document with the saved bodies and placed component
        TranslatorOpenOptions open = translator.CreateOpenOptions();
        open.FileName = target;
        Assert.True(translator.Open(open).Succeeded);
        FreewayComponent root = ((FreewayDocument)application.Documents[application.Documents.Count - 1]).RootComponent;
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(root.Bodies)).FreewayName);
        var opened = (FreewayComponent)Assert.Single(root.ReferencedComponentInstances).Child;
        Assert.Equal("Component1", opened.FreewayName);
        Assert.Equal("Body2", ((FreewayBody)Assert.Single(opened.Bodies)).FreewayName);
        // importing it places it as a new component in the active document
        application.ActiveDocument = document;
        var import = translator.CreateImportOptions();
        import.FileName = target;
        TranslatorImportResults results = translator.Import(import);
        Assert.True(results.Succeeded);
        var inserted = (FreewayComponentInstance)results.ComponentInstance;
        Assert.Equal(2, document.RootComponent.ReferencedComponentInstances.Count);
        Assert.Equal("export045", ((FreewayComponent)inserted.Child).FreewayName);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(inserted.Child.Bodies)).FreewayName);
        Assert.False(document.Translating);
    }
}
