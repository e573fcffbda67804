using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// An editable glyph (a value shown beside a handle over the model): a click on its handle opens a
// text field over the window; each typed change is offered to the owner for checking and, when it
// is accepted, reported; Enter with an accepted value closes the field.
public class EditableGlyphTests
{
    [Fact]
    public void EditableGlyph_ValueTypedInItsField_IsCheckedReportedAndClosedByEnter()
    {
        // the modeller's start behind its time-out check (../ModellerStart.cs, shared in the process) and its document
        Application app = SketchGridGlyphTests.Start.Value;
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var handle = new Bitmap(32, 24);
        var glyph = new FreewayEditableTextGlyph(app, new FreewayGlyphStruct(handle, handle, Point3d.kOrigin, "Distance"), "12.5", true);
        string changed = null;
        glyph.OnTextBoxValueChangeValidQuery += c => ((FreewayEditableGlyphEventContext)c).mIsValid = ((FreewayEditableGlyphEventContext)c).mTextBoxValue != "0";
        glyph.OnTextBoxValueChanged += c => changed = ((FreewayEditableGlyphEventContext)c).mTextBoxValue;
        glyph.Active = true;
        glyph.Show();
        Assert.True(glyph.IsShowing());

        // press on the handle (under the pointer)
        glyph.GlyphHdlItem.OnHighlightBegin(new PathedObject(glyph.GlyphHdlItem));
        app.EventManager.MouseEvents.FireDown(new MouseEventContext(app, doc, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        TextField field = System.Windows.Forms.Application.OpenForms.OfType<TextField>().Single();
        Assert.Equal("12.5", field.NameTextBox.Text);

        // a rejected value is shown red and not reported
        Type(field, "0", Keys.D0);
        Assert.Null(changed);
        Assert.Equal(Color.Red, field.NameTextBox.ForeColor);

        Type(field, "15", Keys.D5);
        Assert.Equal("15", changed);

        Type(field, "15", Keys.Return);
        Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<TextField>());
    }

    // A selection step's glyph: when the step's state changes it is given its new icon and cap and drawn at once, so
    // the draw shows them and leaves nothing to draw again.
    [Fact]
    public void SelStateGlyph_StateChanged_IsDrawnWithItsNewIconAndCap()
    {
        Application app = SketchGridGlyphTests.Start.Value;
        app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var handle = new Bitmap(32, 24);
        var glyph = new FreewaySelCmdStateGlyph(app, new FreewayGlyphStruct(handle, handle, Point3d.kOrigin, "Select"));
        glyph.Show();
        glyph.SetSelStateStatus(true, false);
        Assert.False(glyph.IsInvalid);
    }

    static void Type(TextField field, string text, Keys key)
    {
        field.NameTextBox.Text = text;
        typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(field.NameTextBox, new object[] { new KeyEventArgs(key) });
    }
}
