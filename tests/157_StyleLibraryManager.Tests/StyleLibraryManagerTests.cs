using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.JalbeMex.StyleManager;
using Xunit;

// The manager keeps its libraries in statics, so both jobs run in one test on one host install.
public class StyleLibraryManagerTests : IDisposable
{
    private readonly string _host = Path.Combine(Path.GetTempPath(), "slm157-" + Guid.NewGuid().ToString("N"));

    private void Write(string folder, string dimensionStyles)
    {
        Directory.CreateDirectory(Path.Combine(_host, folder));
        File.WriteAllText(Path.Combine(_host, folder, "Text.xml"), "<Text Version=\"3\">\n<Style><Name Language=\"1033\">Note</Name></Style>\n</Text>\n");
        File.WriteAllText(Path.Combine(_host, folder, "Dimension.xml"), "<Dimension Version=\"3\">\n" + dimensionStyles + "\n</Dimension>\n");
    }

    private const string Default = "<Style><Name Language=\"1033\">Default</Name><Precision>2</Precision><SubStyle Collection=\"Text\" Language=\"1033\">Note</SubStyle></Style>";

    public StyleLibraryManagerTests()
    {
        Write("Style Templates", Default);
        Write("Design Data", Default);
        Write("other", Default.Replace(">2<", ">3<") + "<Style><Name Language=\"1033\">Custom</Name></Style>");
        Directory.CreateDirectory(Path.Combine(_host, "Projects"));
        File.WriteAllText(Path.Combine(_host, "Projects", "Shop.ipj"), "");
        Environment.SetEnvironmentVariable("HOST_MODELLER_INSTALL_PATH", _host);
    }

    public void Dispose()
    {
        Directory.Delete(_host, true);
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void StylesAreComparedAndCopiedAndALibraryIsCreated()
    {
        StyleLibraryManager.StyleLibraryManager form = new StyleLibraryManager.StyleLibraryManager();
        form.Show();
        Application.DoEvents();

        // Compare: library 2 is the other folder; its "Default" differs, "Custom" is its own.
        string other = Path.Combine(_host, "other");
        StyleManager.AddNamedUserStyleLibrary(ref other);
        ComboBox library2 = Find<ComboBox>(form, "Library2ComboBox");
        library2.SelectedIndex = library2.Items.Count - 1;
        ListBox list2 = Find<ListBox>(form, "Library2ListBox");
        Style[] styles2 = list2.Items.Cast<Style>().ToArray();
        Assert.Equal(Style.MatchStatusEnum.Partial, styles2.Single(s => s.ToString() == "Default").MatchStatus);
        Assert.Equal(Style.MatchStatusEnum.Unique, styles2.Single(s => s.ToString() == "Custom").MatchStatus);

        // Copy "Custom" from library 2 into library 1 (the project's design data).
        list2.SetSelected(Array.FindIndex(styles2, s => s.ToString() == "Custom"), true);
        Find<Button>(form, "Copy2To1Button").PerformClick();
        Assert.Contains("Custom", File.ReadAllText(Path.Combine(_host, "Design Data", "Dimension.xml")));
        Assert.Equal(new[] { "Custom", "Default" }, Find<ListBox>(form, "Library1ListBox").Items.Cast<Style>().Select(s => s.ToString()).OrderBy(s => s));

        // Create: the new-library dialog makes a library from the design data and the template styles, shown as library 2.
        string created = Path.Combine(_host.ToLower(), "created");
        EventHandler fill = null;
        fill = (s, e) =>
        {
            StyleControlLibrary.CreateStyleLibraryDialog dialog = Application.OpenForms.OfType<StyleControlLibrary.CreateStyleLibraryDialog>().FirstOrDefault();
            if (dialog == null || !dialog.Visible) return;
            Application.Idle -= fill;
            dialog.NewLibraryTextBox.Text = created;
            Find<ComboBox>(dialog, "CreationMethodComboBox").SelectedIndex = 1;
            Find<Button>(dialog, "OKButton").PerformClick();
        };
        Application.Idle += fill;
        Find<Button>(form, "NewLibrary2Button").PerformClick();
        Assert.Equal(File.ReadAllText(Path.Combine(_host, "Style Templates", "Dimension.xml")), File.ReadAllText(Path.Combine(created, "Dimension.xml")));
        Assert.Equal(created, ((StyleLibraryNameMapItem)library2.SelectedItem).StyleLibraryPath);
        form.Close();
    }
}
