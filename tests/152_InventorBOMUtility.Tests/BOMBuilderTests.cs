using System.Linq;
using Connectivity.Proxies.Document.DocumentServiceProxy;
using InventorBOMUtility;
using Xunit;

// Reading a host document's BOM releases each host object with Marshal.ReleaseComObject, which takes
// only COM objects; the service BOM that the reading fills is built and handed out here.
public class BOMBuilderTests
{
    [Fact]
    public void GetBom_HandsOutInstancesAndSchemesInServiceOrder()
    {
        var builder = new InventorBOMBuilder();
        int scheme = builder.AddStructuredScheme(0);
        long first = builder.AddInstance(0, 1, BOMStructureOverrideEnum.kReference, 2);
        long second = builder.AddInstance(0, 2, 3);
        builder.SetInstanceQuantityOverride(second, 4.5);

        BOM bom = builder.GetBom();

        Assert.Equal(new[] { second, first }, bom.InstArray.Select(i => i.Id));
        Assert.Equal(new[] { 4.5, -1 }, bom.InstArray.Select(i => i.QuantOverde));
        Assert.Equal(new[] { BOMStructureOverrideEnum.kBOMStructOverrideDefault, BOMStructureOverrideEnum.kReference }, bom.InstArray.Select(i => i.BOMStructOverde).ToArray());
        Assert.Equal(SchemeTypeEnum.kSchemeStructured, bom.SchmArray.Single().SchmTyp);

        // Occurrences and attributes need known ids: unknown ones are refused with -1.
        Assert.Equal(-1, builder.AddSchemeOccurrence(scheme, -1, 7, 1, "1"));
        Assert.Equal(-1, builder.AddSchemeOccurrence(scheme + 1, -1, 0, 1, "1"));
        Assert.Equal(-1, builder.AddComponentAttribute(7, "set", "5", "Part Number", "Part Number", 3, "P-1"));
        Assert.Empty(builder.GetBom().CompAttrArray);
    }
}
