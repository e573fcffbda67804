using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;
using RegisteredTypes = Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes;

// Behind the modeller's start (../ModellerStart.cs), its main window shown: the document made active is the one whose frame is in
// front of the main window, and the frame brought to the front makes its document the active one.
public class DocumentFrameTests
{
    [Fact]
    public void ActiveDocument_IsTheOneWhoseFrameIsInFront()
    {
        // B made, then D; in each a new component (106) in its root, then Add Constraint (106) waits for its picks
        var app = ModellerStart.Run();
        app.MDIParent.Window.Show();
        var b = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        var d = (FreewayDocument)app.Documents.Add(RegisteredTypes.FreewayDocument);
        foreach (var document in new[] { b, d })
        {
            document.Activate();
            document.SelectionSet.Add(new TypedPathedObject<object, object>(document.Sheet3D.Model.ComponentInstance));
            app.CommandManager.Commands["NewComponentCommand"].Execute();
            app.CommandManager.Commands["AssyAddConstraintCommand"].Execute();
        }
        var waiting = new[] { b, d }.Select(document => document.Interactors.ActiveInteractor).ToArray();

        // B made active: its frame is shown, and Esc in the view there ends B's command only
        b.Activate();
        Control view = app.MDIParent.Window.ActiveMdiChild.Controls.Cast<Control>().Single();
        Assert.Same(b.DefaultWindow.ClientWindow, view);
        foreach (string handler in new[] { "OnKeyDown", "OnKeyUp" })
            typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(Keys.Escape) });
        Assert.DoesNotContain(waiting[0], b.Interactors);
        Assert.Same(waiting[1], d.Interactors.ActiveInteractor);

        // D active, B's frame brought to the front as a click on it does: B is active, and Undo takes B's new component
        d.Activate();
        b.DefaultWindow.ClientWindow.FindForm().Activate();
        Assert.Same(b, app.ActiveDocument);
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Empty(b.RootComponent.ReferencedComponentInstances);
        Assert.Single(d.RootComponent.ReferencedComponentInstances);
        app.MDIParent.Window.Dispose();
    }
}
