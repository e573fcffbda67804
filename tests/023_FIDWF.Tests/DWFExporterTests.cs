using System;
using System.Reflection;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components;
using Xunit;

public class DWFExporterTests
{
    static FIDWFExporter Exporter(ModelDocument document, FIDWFTranslatorExportOptions options = null)
    {
        options = options ?? new FIDWFTranslatorExportOptions();
        options.Document = document;
        options.FileName = "model.dwf";
        return new FIDWFExporter(null, options);
    }

    static ModelDocument Document(bool placeInstance)
    {
        var document = new ModelDocument();
        var root = new ComponentDefinition(document);
        if (placeInstance)
        {
            root.ReferencedComponentInstances.Add(new ComponentInstance { Child = new ComponentDefinition(document) });
        }
        document.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = root } };
        return document;
    }

    [Fact]
    public void Export_OfAModel_GoesToThePublisher_WhichFails()
    {
        // the exporter, the model's scene and the package file go to the native half; its stand-in's publisher
        // writes nothing, so the export reports failure
        using (FIDWFExporter exporter = Exporter(Document(true)))
        {
            Assert.False(exporter.Export());
        }
    }

    [Fact]
    public void Export_WithoutDocumentOrModel_PublishesNothing()
    {
        Assert.False(Exporter(null).Export());
        Assert.False(Exporter(Document(false)).Export());
        Assert.False(Exporter(new ModelDocument()).Export()); // no 3D sheet
    }

    [Fact]
    public void Permission_SetsABitForEachDisabledFeature()
    {
        MethodInfo getPermission = typeof(FIDWFExporter).GetMethod("GetPermission", BindingFlags.Instance | BindingFlags.NonPublic);
        var options = new FIDWFTranslatorExportOptions();
        Assert.Equal(4 | 2 | 8, getPermission.Invoke(Exporter(null, options), null));
        options.EnableMarkUps = true;
        Assert.Equal(4 | 2 | 768, getPermission.Invoke(Exporter(null, options), null));
        options.EnableMeasure = options.EnablePrinting = options.EnableEditAndDeleteMarkUps = true;
        Assert.Equal(0, getPermission.Invoke(Exporter(null, options), null));
    }
}
