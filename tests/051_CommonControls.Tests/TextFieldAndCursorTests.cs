using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

public class TextFieldAndCursorTests
{
    // The text field (a borderless form with one text box) widens with its text, never below its
    // minimum, and hands the box's keys on as keyboard events.
    [Fact]
    public void TextField_FollowsItsText_AndRaisesKeyEvents()
    {
        using (var field = new TextField(new Application(), 96))
        {
            field.Show();
            KeyboardEventContext down = null;
            field.mOnEditTextBoxKeyDownEvent += c => down = c;

            field.NameTextBox.Text = "ab";
            Assert.Equal(96, field.Width);
            field.NameTextBox.Text = new string('W', 40);
            Assert.True(field.Width > 96);
            Assert.Equal(field.Size, field.NameTextBox.Size);

            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(field.NameTextBox, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.NotNull(down);
        }
    }

    // The busy cursor is loaded from the shared settings' Design Data\Loader2.ani and put on the
    // document's window; a file that is not a cursor gives no cursor handle.
    [Fact]
    public void AnimatedCursor_PutsTheLoaderCursorOnTheDocumentWindow()
    {
        string settings = Path.Combine(Path.GetTempPath(), "051-settings-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(settings, "Design Data"));
        string ani = Path.Combine(Path.Combine(settings, "Design Data"), "Loader2.ani");
        File.WriteAllBytes(ani, new byte[] { (byte)'R', (byte)'I', (byte)'F', (byte)'F', 4, 0, 0, 0, (byte)'A', (byte)'C', (byte)'O', (byte)'N' });
        Environment.SetEnvironmentVariable("CATALYST_GLOBAL_SETTINGS", settings);

        var document = new ModelDocument { DefaultWindow = new ModelWindow() };
        AnimatedCursor.SetCursor(document);
        Assert.NotEqual(IntPtr.Zero, document.DefaultWindow.Cursor.Handle);

        File.WriteAllText(ani, "not a cursor");
        AnimatedCursor.SetCursor(document);
        Assert.Equal(IntPtr.Zero, document.DefaultWindow.Cursor.Handle);
    }
}
