using System.Linq;
using System.Windows.Forms;
using Connectivity.AutoCAD.Forms;
using Xunit;

// Window code: run under Xvfb.
public class OptionsDialogTests
{
    [Fact]
    public void ApplyStoresTheLargeIconChoiceAndTellsListeners()
    {
        using (OptionsDialog dialog = new OptionsDialog())
        {
            int iconSizeChanged = 0;
            dialog.IconSizeChanged += (s, e) => iconSizeChanged++;
            dialog.Show();
            Application.DoEvents();
            Button apply = (Button)dialog.Controls.Find("m_applyButton", true).Single();
            Assert.False(apply.Enabled);

            bool large = !UseLargeIcons.Setting;
            ((CheckBox)dialog.Controls.Find("m_largeIconCheckbox", true).Single()).Checked = large;
            Assert.True(apply.Enabled);
            apply.PerformClick();

            Assert.False(apply.Enabled);
            Assert.Equal(large, UseLargeIcons.Setting);
            Assert.Equal(1, iconSizeChanged);
            // Apply again with the same choice: nothing changed, nobody is told.
            apply.PerformClick();
            Assert.Equal(1, iconSizeChanged);
        }
    }
}
