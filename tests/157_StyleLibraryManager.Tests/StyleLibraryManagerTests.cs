using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.JalbeMex.StyleManager;
using Xunit;

// The manager keeps its libraries in statics, so both jobs run in one test on one host install.
public class StyleLibraryManagerTests : IDisposable
{
    private readonly string _host = Path.Combine(Path.GetTempPath(), "slm157-" + Guid.NewGuid().ToString("N"));

    private void Write(string folder, string dimensionStyles, string note = "")
    {
        Directory.CreateDirectory(Path.Combine(_host, folder));
        File.WriteAllText(Path.Combine(_host, folder, "Text.xml"), "<Text Version=\"3\">\n<Style><Name Language=\"1033\">Note</Name>" + note + "</Style>\n</Text>\n");
        File.WriteAllText(Path.Combine(_host, folder, "Dimension.xml"), "<Dimension Version=\"3\">\n" + dimensionStyles + "\n</Dimension>\n");
    }

    private const string Default = "<Style><Name Language=\"1033\">Default</Name><Precision>2</Precision><SubStyle Collection=\"Text\" Language=\"1033\">Note</SubStyle></Style>";

    public StyleLibraryManagerTests()
    {
        Write("Style Templates", Default);
        Write("Design Data", Default);
        Write("other", Default.Replace(">2<", ">3<") + "<Style><Name Language=\"1033\">Custom</Name></Style>", "<Size>3</Size>");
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

    // Every shown control has a size and lies inside its parent.
    private static bool LaidOut(Control parent)
    {
        return parent.Controls.Cast<Control>().Where(c => c.Visible).All(c => !c.Size.IsEmpty && parent.ClientRectangle.Contains(c.Bounds) && LaidOut(c));
    }

    // The modal dialogs answered, in order, each noted with whether it was laid out.
    private readonly List<string> _answered = new List<string>();

    private void Answer<T>(Action<T> answer) where T : Form
    {
        EventHandler idle = null;
        idle = (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (dialog == null || !dialog.Visible) return;
            Application.Idle -= idle;
            _answered.Add(typeof(T).Name + (LaidOut(dialog) ? "" : " not laid out"));
            answer(dialog);
        };
        Application.Idle += idle;
    }

    [Fact]
    public void StylesAreComparedCopiedAndRenamedAndALibraryIsCreated()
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
        ListBox list1 = Find<ListBox>(form, "Library1ListBox");
        Assert.Equal(new[] { "Custom", "Default" }, list1.Items.Cast<Style>().Select(s => s.ToString()).OrderBy(s => s));

        // Deep copy: "Default" refers to a "Note" that differs; Yes to All copies it along.
        list2.ClearSelected();
        list2.SetSelected(list2.Items.Cast<Style>().ToList().FindIndex(s => s.ToString() == "Default"), true);
        Answer<StyleLibraryManager.DeepStylesDialog>(d => { Find<Button>(d, "DeepStylesYesToAllBtn").PerformClick(); Find<Button>(d, "DeepStylesOkBtn").PerformClick(); });
        Find<Button>(form, "Copy2To1Button").PerformClick();
        Assert.Contains("<Size>3</Size>", File.ReadAllText(Path.Combine(_host, "Design Data", "Text.xml")));

        // Rename: the warning is confirmed, then the rename dialog gets the new name.
        list1.ClearSelected();
        list1.SetSelected(list1.Items.Cast<Style>().ToList().FindIndex(s => s.ToString() == "Custom"), true);
        Answer<StyleLibraryManager.RenameWarningDialog>(d => Find<Button>(d, "YesButton").PerformClick());
        Answer<StyleLibraryManager.RenameStyleDialog>(d => { d.NewNameTextBox.Text = "Special"; Find<Button>(d, "OKButton").PerformClick(); });
        list1.ContextMenu.MenuItems[0].PerformClick();
        string dimensions = File.ReadAllText(Path.Combine(_host, "Design Data", "Dimension.xml"));
        Assert.Contains("Special", dimensions);
        Assert.DoesNotContain("Custom", dimensions);

        // Create: the new-library dialog makes a library from the design data and the template styles, shown as library 2,
        // in the folder as named (capitals kept).
        string created = Path.Combine(_host, "Created");
        Answer<StyleControlLibrary.CreateStyleLibraryDialog>(dialog =>
        {
            dialog.NewLibraryTextBox.Text = created;
            Find<ComboBox>(dialog, "CreationMethodComboBox").SelectedIndex = 1;
            Find<Button>(dialog, "OKButton").PerformClick();
        });
        Find<Button>(form, "NewLibrary2Button").PerformClick();
        Assert.Equal(File.ReadAllText(Path.Combine(_host, "Style Templates", "Dimension.xml")), File.ReadAllText(Path.Combine(created, "Dimension.xml")));
        Assert.Equal(created, ((StyleLibraryNameMapItem)library2.SelectedItem).StyleLibraryPath);
        Assert.Equal(new[] { "DeepStylesDialog", "RenameWarningDialog", "RenameStyleDialog", "CreateStyleLibraryDialog" }, _answered);
        form.Close();
    }
}
