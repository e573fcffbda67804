using Autodesk.Windows;
using JalbeMex.InvAIRLookResources;
using Xunit;

// After the command states are updated, separators left leading, trailing or doubled are hidden.
public class UpdateUITests
{
    [Fact]
    public void TrimSeparators_HidesStraySeparators()
    {
        RibbonItem lead = new RibbonSeparator(), a = new RibbonButton(), mid = new RibbonSeparator(),
            hidden = new RibbonButton { IsVisible = false }, twice = new RibbonSeparator(), b = new RibbonButton(),
            tail = new RibbonSeparator { IsVisible = false };
        RibbonItemCollection items = new RibbonItemCollection { lead, a, mid, hidden, twice, b, tail };

        UpdateUIUtil.TrimSeparators(items);

        Assert.False(lead.IsVisible);
        Assert.True(mid.IsVisible);
        Assert.False(twice.IsVisible);
        Assert.False(tail.IsVisible);
        Assert.True(a.IsVisible && b.IsVisible);
    }
}
