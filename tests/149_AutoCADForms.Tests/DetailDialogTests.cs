using System.Linq;
using System.Windows.Forms;
using Connectivity.AutoCAD.Forms;
using Xunit;

// Window code: run under Xvfb.
public class DetailDialogTests
{
    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void FilterChangeRefillsTheDetailsAndTheScanIsAnswered()
    {
        using (CheckInDetailDlg details = new CheckInDetailDlg())
        {
            details.AppendMessageText("a.dwg: checked in\n");
            int refills = 0;
            details.CheckinDetailIndexChanged += (s, e) => { refills++; details.AppendMessageText("b.dwg: error\n"); };
            Assert.Equal(0, details.CheckinDetailSelectedIndex);

            Find<ComboBox>(details, "cbxDetailFilter").SelectedIndex = 1;
            Assert.Equal(1, refills);
            Assert.Equal(1, details.CheckinDetailSelectedIndex);
            Assert.Equal("b.dwg: error\n", Find<RichTextBox>(details, "rtbCheckinDetail").Text);
        }

        using (FileScanDetailDlg scan = new FileScanDetailDlg())
        {
            scan.Show();
            Find<Button>(scan, "btnYes").PerformClick();
            Assert.Equal(DialogResult.OK, scan.DialogResult);
        }
    }
}
