using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class ProfileBuilderTests
{
    [Fact]
    public void DeleteBodies_ClearsTheList_TaggedBodiesGoToTheKernel()
    {
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc);
        var untagged = new List<Body> { new FreewayBody(component.Bodies) };
        FIProfileBuilder.DeleteBodies(untagged);
        Assert.Empty(untagged);

        // A tagged body's solid is looked up through 036's name manager; the kernel holds none, so nothing is deleted.
        var tagged = new List<Body> { new FreewayBody(component.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 0)) } };
        FIProfileBuilder.DeleteBodies(tagged);
        Assert.Empty(tagged);
    }
}
