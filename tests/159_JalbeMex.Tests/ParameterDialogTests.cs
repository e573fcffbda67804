using System;
using System.Drawing;
using System.Windows.Forms;
using JalbeMex.Forms.ParameterEditor;
using JalbeMex.Forms.Utility;
using Xunit;

public class ParameterDialogTests
{
    static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            T hit = c as T != null && match((T)c) ? (T)c : Find(c, match);
            if (hit != null) return hit;
        }
        return null;
    }

    [Fact]
    public void Apply_HandsTheParameterToTheHost()
    {
        ParameterCreatingEventArgs created = null;
        using (ParameterDefinitionDialog dialog = new ParameterDefinitionDialog())
        {
            dialog.ParameterCreating += (s, e) => { created = e; e.Created = true; };
            dialog.NameValidating += (s, e) => e.Cancel = (string)s == "bad";
            dialog.Show();
            dialog.Unit = "mm";
            Button apply = Find<Button>(dialog, b => b.Name == "applyButton");
            Find<TextBox>(dialog, t => t.Name == "nameTextBox").Text = "bad";
            Assert.False(apply.Enabled);
            Find<TextBox>(dialog, t => t.Name == "nameTextBox").Text = "Length";
            ComboBox type = Find<ComboBox>(dialog, c => c.Name == "typeComboBox");
            CheckBox export = Find<CheckBox>(dialog, c => c.Name == "exportCheckBox");
            export.Checked = true;
            type.SelectedIndex = 1;
            Assert.False(export.Enabled);
            apply.PerformClick();
            Assert.Equal("Length", created.Name);
            Assert.Equal(typeof(string), created.ParameterType);
            Assert.Null(created.Export);
            // A created parameter clears the name for the next one.
            Assert.Equal("", Find<TextBox>(dialog, t => t.Name == "nameTextBox").Text);
            type.SelectedIndex = 0;
            Assert.True(export.Checked);
            dialog.Close();
        }
    }

    [Fact]
    public void WindowState_IsRestoredOnTheNextOpening()
    {
        try
        {
            using (ParameterDefinitionDialog dialog = new ParameterDefinitionDialog())
            {
                dialog.Show();
                dialog.Location = new Point(123, 45);
                dialog.Close();
            }
            using (ParameterDefinitionDialog dialog = new ParameterDefinitionDialog())
            {
                dialog.Show();
                Assert.Equal(new Point(123, 45), dialog.Location);
                dialog.Close();
            }
        }
        finally
        {
            new FormSettings(typeof(ParameterDefinitionDialog).FullName).Reset();
        }
    }
}
