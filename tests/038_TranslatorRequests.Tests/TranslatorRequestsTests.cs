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
    public void SATOpenAndExport_StopAtTheKernel_NothingReadOrWritten()
    {
        FreewayDocument document = Document();
        string file = Path.Combine(Path.GetTempPath(), "part038.sat");
        File.WriteAllText(file, "700 0 1 0\n@7 unknown 12 ACIS 7.0 NT 24 Sun Dec 13 00:00:00 2026\n1 9.9999999999999995e-07 1e-10\nEnd-of-ACIS-data\n");

        var status = new FreewayStatus();
        var open = new FISATOpenRequest(document, document.RootComponent, file, false);
        document.ProcessChangeRequest(open, ref status);
        Assert.Null(open.GetInsertedComponentInstance());
        Assert.True(status.IsOK());

        string target = Path.Combine(Path.GetTempPath(), "export038.sat");
        File.Delete(target);
        var export = new FISATExportRequest(document, document.RootComponent, target, 7);
        document.ProcessChangeRequest(export, ref status);
        Assert.False(File.Exists(target));
        Assert.True(status.IsOK());
    }
}
