using System;
using Keys = System.Windows.Forms.Keys;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

// Closing a document (the framework's Close command) after dragging in it: the modeller's start behind its time-out
// (../ModellerStart.cs) with the components plug-in; asm holds P at (5.05,-0.05,0) under its root, dragged by 106's
// drag manipulator as in ComponentsCommandsTests.
public class DocumentCloseTests
{
    readonly Application app;
    readonly FreewayDocument asm;
    readonly FreewayComponentInstance p;
    readonly PathedObject path;

    public DocumentCloseTests()
    {
        ModellerStart.Run();
        app = Application.ApplicationInstance;
        asm = NewDocument();
        p = new FreewayComponentInstance { Child = new FreewayComponent(asm), Parent = asm.RootComponent as FreewayComponent, Visible = true, ChildToParentTransform = new Matrix3d(new Point3d(5.05, -0.05, 0)) };
        ((FreewayComponent)asm.RootComponent).ReferencedComponentInstances.Add(p);
        path = new PathedObject(new object[] { asm.Sheet3D.Model.ComponentInstance, p });
    }

    FreewayDocument NewDocument()
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    void Run(string name)
    {
        app.CommandManager.Commands[name].Execute();
    }

    double X()
    {
        return (p.ChildToParentTransform * Point3d.kOrigin).x;
    }

    // P is box-selected in asm and dragged along y = 120 from one pixel x to another (10 pixels a unit); the mouse
    // button may stay down.
    void Drag(int from, int to, bool release = true)
    {
        asm.SelectionSet.Clear();
        asm.SelectionSet.Add(new TypedPathedObject<object, object>(path));
        var events = app.EventManager.SelectionEvents;
        events.FireSelectAreaEnd(new SelectAreaEventContext(app, asm));
        asm.ActiveModelSheet.Scene.View.Width = 32;
        asm.ActiveModelSheet.Scene.View.Height = 24;
        Func<int, DragEventContext> at = x => new DragEventContext(app, asm, new Autodesk.Catalyst.Components.Framework.Selections.Selection(path),
            new MouseEventContext(app, asm, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, 120, 0)));
        events.FireDragBegin(at(from));
        events.FireDragMove(at(from));
        events.FireDragMove(at(to));
        if (release)
            events.FireDragEnd(new DragEventEndContext(app, asm, null, at(to).MouseEventContext));
    }

    [Fact]
    public void Close_AfterTwoDragsOneUndone_DropsTheirUndoAndRedo_UndoInANewDocumentLeavesThemAlone()
    {
        Drag(210, 230);
        Drag(230, 250);
        Run("Undo");
        Assert.Equal(7.05, X(), 9);

        Run("FileClose");
        Assert.False(app.CommandManager.Commands["Undo"].Enabled);
        Assert.False(app.CommandManager.Commands["Redo"].Enabled);
        NewDocument();
        Run("Undo");
        Assert.Equal(7.05, X(), 9);
    }

    [Fact]
    public void Close_MidDrag_TheNextDocumentsNewComponentIsOneUndoItemOfItsOwn()
    {
        Drag(210, 230, false);
        Run("FileClose");

        // B's new component (in its selected instance Q's component) is undone alone: asm's move stays
        var b = NewDocument();
        var q = new FreewayComponentInstance { Child = new FreewayComponent(b), Parent = b.RootComponent as FreewayComponent, Visible = true };
        ((FreewayComponent)b.RootComponent).ReferencedComponentInstances.Add(q);
        b.SelectionSet.Add(new TypedPathedObject<object, object>(q));
        Run("NewComponentCommand");
        Assert.Single(((FreewayComponent)q.Child).ReferencedComponentInstances);
        Assert.Equal(1, app.TransactionManager.UndoItems.Count);
        Run("Undo");
        Assert.Empty(((FreewayComponent)q.Child).ReferencedComponentInstances);
        Assert.Equal(7.05, X(), 9);
    }
}
