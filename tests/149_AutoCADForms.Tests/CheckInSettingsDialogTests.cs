using Connectivity.AutoCAD.Forms;
using Connectivity.AutoCAD.Forms.Controls;
using Xunit;

// Window code: run under Xvfb.
public class CheckInSettingsDialogTests
{
    [Fact]
    public void PublishChoice_JobServerOptionsAndApplyToAll()
    {
        using (CheckInSettingsDialog dialog = new CheckInSettingsDialog(true))
        {
            Assert.Equal(0, dialog.AddItemToPublishOptionListComboBox("Model"));
            Assert.Equal(1, dialog.AddItemToPublishOptionListComboBox("All layouts"));
            dialog.ModelLayoutOptionIndex = 1;
            dialog.SelectedPublishMethod = AbstractPublishOptionControl.PublishMethod.LocallyCreateDwf;
            Assert.Equal("All layouts", dialog.ModelLayoutOption);

            dialog.IsApplyToAll = true;
            Assert.True(dialog.IsApplyToAll);
            dialog.SelectedPublishMethod = AbstractPublishOptionControl.PublishMethod.NoDwfPublish;
            dialog.IsApplyToAll = true;
            Assert.False(dialog.IsApplyToAll);

            dialog.SelectedPublishMethod = AbstractPublishOptionControl.PublishMethod.DwfPublishDisabled;
            Assert.Equal(AbstractPublishOptionControl.PublishMethod.DwfPublishDisabled, dialog.SelectedPublishMethod);
        }
    }
}
