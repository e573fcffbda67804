using System;
using JalbeMex.InvAIRLookContent;
using Xunit;

// Built-in framework commands run without a host handler, so the framework must recognize them.
public class CommandRoutingTests
{
    [Fact]
    public void BuiltInCommands_AreTheSeededOnesAndThoseAddedOnce()
    {
        Assert.True(InvRibbonCommandMgr.IsCommandBuildIn("Switch_Windows"));
        Assert.False(InvRibbonCommandMgr.IsCommandBuildIn("AppMacroRecorderCmd"));

        InvRibbonCommandMgr.AddBuildInCommand("AppMacroRecorderCmd");
        Assert.True(InvRibbonCommandMgr.IsCommandBuildIn("AppMacroRecorderCmd"));
        Assert.Throws<ArgumentException>(() => InvRibbonCommandMgr.AddBuildInCommand("AppMacroRecorderCmd"));
        Assert.Throws<ArgumentNullException>(() => InvRibbonCommandMgr.IsCommandBuildIn(null));
    }
}
