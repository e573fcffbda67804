using System;
using Autodesk.Catalyst.Components.MarkingMenuLink;
using Xunit;

public class MarkingMenuTests
{
    [Fact]
    public void Options_CreatedInRawBlock_ByNativeHalf()
    {
        // The options block is allocated here and built by the native marking-menu engine, which is not here.
        Assert.Throws<DllNotFoundException>(() => new MarkingMenuOptionsMgd());
    }
}
