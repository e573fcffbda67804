using System;
using System.Collections;
using System.IO;
using System.Linq;
using Drawing_Resource_Transfer_Wizard;
using Inventor;
using Xunit;

public class TransferTests : IDisposable
{
    private const string Custom = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "drtw-" + Guid.NewGuid().ToString("N"));

    public TransferTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    // A drawing file of the host stand-in.
    private string Drawing(string name, string content)
    {
        string path = Path.Combine(_folder, name);
        File.WriteAllText(path, "<Document Type=\"kDrawingDocumentObject\" Version=\"17.0\">" + content + "</Document>");
        return path;
    }

    [Fact]
    public void ResourcesAndTheirCustomPropertiesAreCopiedIntoATarget()
    {
        string source = Drawing("source.idw",
            "<PropertySet Id=\"" + Custom + "\"><Property Id=\"2\" Name=\"Client\">ACME</Property></PropertySet>" +
            "<BorderDefinition Name=\"Frame\" />" +
            "<TitleBlockDefinition Name=\"Company\"><TextBox>&lt;Property Document='drawing' FormatID='" + Custom + "' PropertyID='2'&gt;CLIENT&lt;/Property&gt;</TextBox></TitleBlockDefinition>");
        string target = Drawing("target.idw", "");
        ApprenticeUtil apprentice = new ApprenticeUtil();
        apprentice.InitApprentice();
        Assert.Equal(ApprenticeUtil.CheckResult.eOK, apprentice.CheckDrawing(ref target));

        // As the wizard's CopyResources does it, for each checked resource and target.
        InventorUtil util = new InventorUtil(0, 1);
        Assert.True(util.InitInventor(false));
        _DrawingDocument sourceDrawing = util.OpenDrawing(source);
        PropertySet customProperties = util.GetCustomPropertySet(sourceDrawing);
        Hashtable usedProperties = new Hashtable();
        _DrawingDocument targetDrawing = util.OpenDrawing(target);
        foreach (BorderDefinition border in sourceDrawing.BorderDefinitions)
            Assert.NotNull(util.CopyBorderTo(border, ref targetDrawing, false, customProperties, ref usedProperties));
        foreach (TitleBlockDefinition titleBlock in sourceDrawing.TitleBlockDefinitions)
            Assert.NotNull(util.CopyTitleBlockTo(titleBlock, ref targetDrawing, false, customProperties, ref usedProperties));
        util.AddCustomDrwPropertiesToDrawing(ref usedProperties, ref targetDrawing);
        Assert.True(util.SaveAndCloseDrawing(ref targetDrawing));

        _DrawingDocument saved = util.OpenDrawing(target);
        Assert.Equal("Frame", saved.BorderDefinitions.Cast<BorderDefinition>().Single().Name);
        Assert.Equal("Company", saved.TitleBlockDefinitions.Cast<TitleBlockDefinition>().Single().Name);
        Assert.Equal("ACME", ((DrawingDocument)saved).PropertySets[Custom].Cast<Property>().Single(p => p.Name == "Client").Value);
        // A resource the target has already is kept unless replacing was chosen.
        foreach (BorderDefinition border in sourceDrawing.BorderDefinitions)
            Assert.Null(util.CopyBorderTo(border, ref saved, false, customProperties, ref usedProperties));
        util.CloseInventor();
    }

    [Fact]
    public void APropertyAfterAMixedTextBoxIsStillCopied()
    {
        string reference = "&lt;Property Document='drawing' FormatID='" + Custom + "' PropertyID='#'&gt;X&lt;/Property&gt;";
        string source = Drawing("source.idw",
            "<PropertySet Id=\"" + Custom + "\"><Property Id=\"2\" Name=\"Client\">ACME</Property><Property Id=\"3\" Name=\"Job\">J7</Property></PropertySet>" +
            "<TitleBlockDefinition Name=\"Company\"><TextBox>Client: " + reference.Replace("#", "2") + "</TextBox>" +
            "<TextBox>" + reference.Replace("#", "3") + "</TextBox></TitleBlockDefinition>");
        string target = Drawing("target.idw", "");
        InventorUtil util = new InventorUtil(0, 1);
        Assert.True(util.InitInventor(false));
        _DrawingDocument sourceDrawing = util.OpenDrawing(source);
        Hashtable usedProperties = new Hashtable();
        _DrawingDocument targetDrawing = util.OpenDrawing(target);
        foreach (TitleBlockDefinition titleBlock in sourceDrawing.TitleBlockDefinitions)
            util.CopyTitleBlockTo(titleBlock, ref targetDrawing, false, util.GetCustomPropertySet(sourceDrawing), ref usedProperties);
        Assert.True(usedProperties.ContainsKey("Job"));
        util.CloseInventor();
    }
}
