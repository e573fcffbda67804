using Autodesk.AutoCAD.Ribbon;
using Autodesk.Electrical.Ribbon;
using Xunit;

public class RibbonUtilsTests
{
    [Fact]
    public void RibbonVisibility_FollowsTheHostPaletteSet()
    {
        RibbonServices.RibbonPaletteSet = null;
        Assert.False(RibbonUtils.IsRibbonVisible);
        RibbonServices.RibbonPaletteSet = new RibbonPaletteSet { Visible = true };
        Assert.True(RibbonUtils.IsRibbonVisible);
        RibbonServices.RibbonPaletteSet.Visible = false;
        Assert.False(RibbonUtils.IsRibbonVisible);
    }
}
