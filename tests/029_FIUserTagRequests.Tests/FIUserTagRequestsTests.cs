using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

public class FIUserTagRequestsTests
{
    static FreewayDocument Doc()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        return new FreewayDocument();
    }

    [Fact]
    public void AddUserTag_ReportsATagNoBodyOrFaceCarries()
    {
        var request = new FIAddUserTagRequest(Doc(), null, false);
        request.SetTagData(new TagIdType(100, 1), "Material", "Steel");
        var status = new FreewayStatus();
        // 036's name manager finds neither a body nor a face with the tag (the kernel holds none here).
        request.Execute(ref status);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TAG_NON_SUPP_ENTITY, status.StatusCodes.Single().Message);
    }

    [Fact]
    public void Search_FindsNothing_AndTheNextSearchEmptiesTheConditionsGiven()
    {
        FreewayDocument doc = Doc();
        var request = new FISearchUserTagRequest(doc, new FreewayComponent(doc), false);
        var condition = new FISearchCondition();
        condition.SetTagData("Length", 3, 2.0, null, 1, "Length", 4, 5.0, null);
        var conditions = new List<KeyValuePair<List<FISearchCondition>, int>>
        {
            new KeyValuePair<List<FISearchCondition>, int>(new List<FISearchCondition> { condition }, 2)
        };
        request.SetTagData(conditions);
        var status = new FreewayStatus();
        request.Execute(ref status); // a component without bodies: nothing to search
        Assert.Empty(request.GetSearchResult());
        Assert.Equal(FreewayStatusCodes.FWY_INFO_OK, Assert.Single(status.StatusCodes).Message);
        Assert.Equal("Search Folder", request.GetSearchFolderName());

        request.SetTagData("Material", true);
        Assert.Empty(conditions);
    }

    [Fact]
    public void Search_LooksTheComponentsBodiesUpInTheNameManager_NoneCarriesItsTag_NothingFound()
    {
        // a body added to a component is told of by the modeller's body plug-in (126): the modeller's start, behind its
        // time-out check (../ModellerStart.cs)
        ModellerStart.Run();
        FreewayDocument doc = Doc();
        var component = new FreewayComponent(doc);
        component.Bodies.Add(new FreewayBody(component.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 0)) });
        var request = new FISearchUserTagRequest(doc, component, false);
        request.SetTagData("Material", false);
        var status = new FreewayStatus();
        // each body's tag goes to 036's name manager (native stand-in) for the kernel's entity: the kernel holds
        // none, so no entity carries the tag and nothing is searched
        request.Execute(ref status);
        Assert.Empty(request.GetSearchResult());
        Assert.Equal(FreewayStatusCodes.FWY_INFO_OK, Assert.Single(status.StatusCodes).Message);
    }
}
