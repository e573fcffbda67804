using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class FTCBrowserTests
{
    static readonly Assembly Asm = typeof(FTC_Browser.Constants).Assembly;

    // Shows the dialog under Xvfb; a timer on the modal loop answers it through `answer`.
    static string ShowAndAnswer(Action<Form> answer)
    {
        Type boxType = Asm.GetType("FTC_Browser.CustomMessageBox");
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == boxType && f.Visible);
            if (box == null) return;
            timer.Stop();
            answer(box);
        };
        timer.Start();
        try { return (string)boxType.GetMethod("ShowBox").Invoke(null, null); }
        finally { timer.Dispose(); }
    }

    [Fact]
    public void ShowBox_ContinueClicked_ReturnsLocalizedContinue()
    {
        Assert.Equal("Continue", ShowAndAnswer(f => f.AcceptButton.PerformClick()));
    }

    [Fact]
    public void ShowBox_ClosedWithoutButton_ReturnsCancel()
    {
        Assert.Equal("Cancel", ShowAndAnswer(f => f.Close()));
    }
}
