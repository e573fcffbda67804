using System;
using System.Xml.Linq;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Xunit;

public class FIDwgUtilityTests
{
    [Fact]
    public void WorkGeometryXml_WrittenThroughSharedWriter_IsAVersionedDocument()
    {
        XmlWriteHelper.StartHelper();
        XmlWriteHelper writer = XmlWriteHelper.WorkGeometryXmlWriter();
        writer.WriteStartElement("WorkPlane");
        writer.WriteAttributeString("name", "Plane1");
        writer.WriteEndElement();
        XmlWriteHelper.EndHelper();

        XElement root = XDocument.Parse(writer.toString()).Root;
        Assert.Equal("WorkGeometries", root.Name.LocalName);
        Assert.Equal("1.0", (string)root.Attribute("version"));
        Assert.Equal("Plane1", (string)root.Element("WorkPlane").Attribute("name"));

        // The document is closed: ending it again fails instead of writing after its end.
        Assert.Throws<NullReferenceException>(() => XmlWriteHelper.EndHelper());
    }

    [Fact]
    public void IsLockedByOtherApps_AFileNoOneLocks_IsFree()
    {
        string file = System.IO.Path.GetTempFileName();
        Assert.False(FIDwgUtil.IsLockedByOtherApps(file));
        System.IO.File.Delete(file);
        Assert.False(FIDwgUtil.IsLockedByOtherApps(file));
    }
}
