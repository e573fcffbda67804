using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource;
using Autodesk.Catalyst.UI.Controls.Dialog;
using Xunit;
using FrameworkApplication = Autodesk.Catalyst.Components.Framework.Objects.Application;
using FrameworkCommand = Autodesk.Catalyst.Components.Framework.Objects.Command;
using Autodesk.Catalyst.Components.Framework.Objects;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;

// The modeller's start stops at its time-out date (100), so the test begins behind it (../ModellerStart.cs): it
// runs the display plug-in and the publish plug-in (activate, commands, UI) under the modeller's application
// menu and its Publish entry; then the command runs by name on the start's new document, and the test answers
// its dialogs as a user would.
public class PublishCommandsTests
{
    const string CommandName = "Autodesk.Catalyst.Freeway.UI.PublishCommands.PublishImageCommand";
    static readonly FrameworkApplication App = ModellerStart.Run(typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(ImageOptionPanel).Assembly.Location);
    static readonly ApplicationMenuItem PublishMenu = (ApplicationMenuItem)App.ApplicationMenu.GetApplicationMenuItemById("ApplicationMenu-Publish");

    static PublishCommandsTests()
    {
        App.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    // Every shown control has a size and lies inside its parent.
    static bool LaidOut(Control parent)
    {
        return parent.Controls.Cast<Control>().Where(c => c.Visible).All(c => !c.Size.IsEmpty && parent.ClientRectangle.Contains(c.Bounds) && LaidOut(c));
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    static void Answer<T>(Action<T> answer) where T : Form
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog == null) return;
            Application.Idle -= idle;
            answer(dialog);
        };
        Application.Idle += idle;
    }

    static void SaveAs(string file, int type, Action<ImageOptionPanel> options)
    {
        Answer<PublishDialog>(dialog =>
        {
            Find<TextBox>(dialog, "fileNameTextBox").Text = file;
            Find<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = type - 1;
            if (options != null)
            {
                Answer<ImageOptionPanel>(panel =>
                {
                    Assert.True(LaidOut(panel));
                    options(panel);
                    Find<Button>(panel, "buttonOK").PerformClick();
                });
                Find<Button>(dialog, "optionsButton").PerformClick();
            }
            Find<Button>(dialog, "saveButton").PerformClick();
        });
    }

    [Fact]
    public void PublishImage_SavesTheViewInTheChosenTypeAndSize()
    {
        Assert.Same(App.CommandManager.Commands[CommandName], PublishMenu.Items.Cast<ApplicationMenuItem>().Single(i => i.Text == "Image...").Handler);
        string file = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N"));
        SaveAs(file, 2, panel =>
        {
            ComboBox resolutions = Find<ComboBox>(panel, "comboBoxResolutions");
            resolutions.SelectedItem = resolutions.Items.Cast<object>().First(i => i.ToString().StartsWith("640 x 480"));
        });
        App.CommandManager.Commands[CommandName].Execute();

        // "plan" with the second type (JPEG) gets ".jpg"; the size is the preset's.
        using (Image image = Image.FromFile(file + ".jpg"))
        {
            Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.Equal(new Size(640, 480), image.Size);
        }
        File.Delete(file + ".jpg");
    }

    [Fact]
    public void PublishImage_ToAMissingFolder_ReportsFailedToPublish()
    {
        string file = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), "plan.png");
        string shown = null;
        SaveAs(file, 1, null);
        Answer<OutcomeDialog>(dialog =>
        {
            shown = string.Join("|", dialog.Controls.OfType<Label>().Select(l => l.Text));
            dialog.Close();
        });
        App.CommandManager.Commands[CommandName].Execute();

        Assert.Equal("publishFile failed.", shown);
        Assert.IsType<FailedToPublishOutcome>(OutcomeManager.Instance.GetOutcomes().First());
        Assert.False(File.Exists(file));
    }

    // The device is reported lost (while the dialog is up, after the command cleared the outcomes), so the first
    // render is retried a second later; if that never ended, a timer takes the report back after 5 s.
    [Fact]
    public void PublishImage_DeviceLostOnce_SavesAfterOneRetry()
    {
        string file = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".png");
        bool stuck = false;
        SaveAs(file, 1, panel => OutcomeManager.Instance.AddOutcome(DeviceLostOutcome.Instance));
        using (new System.Threading.Timer(_ => { stuck = true; OutcomeManager.Instance.Clear(); }, null, 5000, System.Threading.Timeout.Infinite))
            App.CommandManager.Commands[CommandName].Execute();

        Assert.False(stuck);
        Assert.True(File.Exists(file));
        File.Delete(file);
    }

    [Fact]
    public void PublishImage_NameWithTheLongerExtensionOfItsType_GetsNoSecondExtension()
    {
        string file = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".jpeg");
        SaveAs(file, 2, null);
        App.CommandManager.Commands[CommandName].Execute();

        Assert.True(File.Exists(file));
        Assert.False(File.Exists(file + ".jpg"));
        File.Delete(file);
    }

    [Fact]
    public void PublishImage_AfterAnUpperCaseExtension_OpensTheDialogAgain()
    {
        string first = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".PNG");
        string second = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".png");
        SaveAs(first, 1, null);
        App.CommandManager.Commands[CommandName].Execute();
        SaveAs(second, 1, null);
        App.CommandManager.Commands[CommandName].Execute();

        Assert.True(File.Exists(first) && File.Exists(second));
        File.Delete(first);
        File.Delete(second);
    }

    [Fact]
    public void ImageOptions_CurrentWindowAfterAnInvalidCustomWidth_IsValid()
    {
        string file = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".png");
        Color shown = Color.Empty;
        SaveAs(file, 1, panel =>
        {
            ComboBox resolutions = Find<ComboBox>(panel, "comboBoxResolutions");
            resolutions.SelectedIndex = 1;
            Find<TextBox>(panel, "textBoxImageWidth").Text = "abc";
            resolutions.SelectedIndex = 0;
            shown = Find<TextBox>(panel, "textBoxImageWidth").ForeColor;
            resolutions.SelectedItem = resolutions.Items.Cast<object>().First(i => i.ToString().StartsWith("640 x 480"));
        });
        App.CommandManager.Commands[CommandName].Execute();

        Assert.NotEqual(Color.Red, shown);
        File.Delete(file);
    }

    [Fact]
    public void ImageOptions_CancelAfterAnInvalidWidth_PutsBackTheLastValidPixels()
    {
        string file = Path.Combine(Path.GetTempPath(), "pub120-" + Guid.NewGuid().ToString("N") + ".png");
        string width = null, pixels = null;
        Answer<PublishDialog>(dialog =>
        {
            Find<TextBox>(dialog, "fileNameTextBox").Text = file;
            Answer<ImageOptionPanel>(panel =>
            {
                Find<ComboBox>(panel, "comboBoxResolutions").SelectedIndex = 1;
                Find<ComboBox>(panel, "comboBoxImageWidthUnit").SelectedIndex = 0;
                Find<TextBox>(panel, "textBoxImageWidth").Text = "abc";
                Find<Button>(panel, "buttonCancel").PerformClick();
                width = Find<TextBox>(panel, "textBoxImageWidth").Text;
                pixels = Find<Label>(panel, "labelWidthValue").Text;
            });
            Find<Button>(dialog, "optionsButton").PerformClick();
            Find<Button>(dialog, "saveButton").PerformClick();
        });
        App.CommandManager.Commands[CommandName].Execute();

        Assert.Equal(width, pixels);
        File.Delete(file);
    }
}
