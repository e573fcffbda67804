using System;
using System.IO;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

public class TranslatorRequestsTests
{
    static FreewayDocument Document()
    {
        return (FreewayDocument)FreewayDocumentFactory.Instance.Create(null, null);
    }

    static FIDWFExportRequest DWFExport(FreewayDocument document)
    {
        var options = new FIDWFTranslatorExportOptions { Document = document, FileName = Path.Combine(Path.GetTempPath(), "model038.dwf") };
        return new FIDWFExportRequest(null, options);
    }

    [Fact]
    public void DWFExport_EmptyOrPublished_ReportsTheDWFFailure()
    {
        FreewayDocument document = Document();
        var status = new FreewayStatus();
        document.ProcessChangeRequest(DWFExport(document), ref status);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_DWF_UNKNOWN_FAILURE, Assert.Single(status.StatusCodes).Message);

        document = Document();
        document.RootComponent.ReferencedComponentInstances.Add(new ComponentInstance { Child = new FreewayComponent(document) });
        status = new FreewayStatus();
        // a placed model goes to 023's exporter, whose publisher (native stand-in) writes nothing
        document.ProcessChangeRequest(DWFExport(document), ref status);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_DWF_UNKNOWN_FAILURE, Assert.Single(status.StatusCodes).Message);
    }

    [Fact]
    public void SATExportAndOpen_TheKernelStandInsFileIsWrittenAndReadBack_AnotherSATIsNotRead()
    {
        // a body added to a component is told of by the modeller's body plug-in (126): the modeller's start, behind its
        // time-out check (../ModellerStart.cs)
        ModellerStart.Run();
        FreewayDocument document = Document();
        document.RootComponent.AddBody(new FreewayBody(document.RootComponent.Bodies) { FreewayName = "Body1" });
        string target = Path.Combine(Path.GetTempPath(), "export038.sat");
        File.Delete(target);
        var status = new FreewayStatus();
        document.ProcessChangeRequest(new FISATExportRequest(document, document.RootComponent, target, 7), ref status);
        Assert.True(File.Exists(target));
        FreewayDocument opened = Document();
        var open = new FISATOpenRequest(opened, opened.RootComponent, target, false);
        opened.ProcessChangeRequest(open, ref status);
        Assert.Null(open.GetInsertedComponentInstance());
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(opened.RootComponent.Bodies)).FreewayName);
        // a SAT file the stand-in did not write is not read (the kernel's reader is not rebuilt)
        string file = Path.Combine(Path.GetTempPath(), "part038.sat");
        File.WriteAllText(file, "700 0 1 0\n@7 unknown 12 ACIS 7.0 NT 24 Sun Dec 13 00:00:00 2026\n1 9.9999999999999995e-07 1e-10\nEnd-of-ACIS-data\n");
        opened = Document();
        opened.ProcessChangeRequest(new FISATOpenRequest(opened, opened.RootComponent, file, false), ref status);
        Assert.Empty(opened.RootComponent.Bodies);
        Assert.True(status.IsOK());
    }
}
