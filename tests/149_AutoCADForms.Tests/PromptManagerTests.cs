using System;
using Connectivity.AutoCAD.Forms;
using Connectivity.Common;
using Xunit;

public class PromptManagerTests
{
    [Fact]
    public void PromptsAreRegisteredWhenTheManagerIsMadeAndRemovedAgain()
    {
        EventHandler init = (s, e) =>
        {
            ACADAddInPromptManager.AddPromptItem(VaacPromptList.kDownloadRemoteFile);
            ACADAddInPromptManager.AddPromptItem(VaacPromptList.kCheckInOnClose);
        };
        ACADAddInPromptManager.InitPromptManagerPrompts += init;
        ACADAddInPromptManager.IsInAce = true;
        try
        {
            PromptManager manager = ACADAddInPromptManager.ReCreate();
            string id = ACADAddInPromptManager.GetPromptStrId(VaacPromptList.kDownloadRemoteFile);
            Assert.True(ACADAddInPromptManager.GetPromptStatus(VaacPromptList.kDownloadRemoteFile));
            Assert.Equal(3, manager.Items[id].Restrictions.Count);
            // Inside the electrical host the close prompt is not offered.
            Assert.False(ACADAddInPromptManager.GetPromptStatus(VaacPromptList.kCheckInOnClose));
            Assert.Single(manager.Items);

            ACADAddInPromptManager.RemovePromptItem(VaacPromptList.kDownloadRemoteFile);
            Assert.False(ACADAddInPromptManager.GetPromptStatus(VaacPromptList.kDownloadRemoteFile));
            Assert.Empty(manager.Items);

            // Added again, the prompt is registered again.
            ACADAddInPromptManager.AddPromptItem(VaacPromptList.kDownloadRemoteFile);
            Assert.True(ACADAddInPromptManager.GetPromptStatus(VaacPromptList.kDownloadRemoteFile));
            Assert.Equal(3, manager.Items[id].Restrictions.Count);
        }
        finally
        {
            ACADAddInPromptManager.InitPromptManagerPrompts -= init;
            ACADAddInPromptManager.IsInAce = false;
        }
    }
}
