using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The modeller's start behind its check (../ModellerStart.cs; its folder holds the commands plug-in, 113, whose ribbon
// controls the browser's menu offers, and the plug-ins whose commands its ribbon binds). A document of the start's type
// holds C:1, a part placed turned 90 degrees about z at (0,0,5), with a work plane at C's own z = 0 (the world's z = 5):
// the plane's row under C:1 stands for top/C:1/plane, the path a pick in the view gives.
public class BrowserPathTests
{
    readonly ModellerApplication app = ModellerStart.Run();
    readonly FreewayDocument doc;
    readonly FreewayComponentInstance c1;
    readonly FreewayWorkPlane plane;
    readonly BrowserTree tree;
    readonly BrowserNode planeNode;

    public BrowserPathTests()
    {
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        doc = (FreewayDocument)type.Factory.Create(type, null);
        var c = new FreewayComponent(doc);
        plane = new FreewayWorkPlane(c, new BoundedPlane(Point3d.kOrigin, Vector3d.kAxisZ));
        c.WorkFeatures.Add(plane);
        var turn = new Matrix3d();
        turn.setRotation(Point3d.kOrigin, Vector3d.kAxisZ, System.Math.PI / 2);
        turn.setTranslation(new Point3d(0, 0, 5));
        c1 = new FreewayComponentInstance { Child = c, Parent = doc.RootComponent, Visible = true, ChildToParentTransform = turn };
        doc.RootComponent.ReferencedComponentInstances.Add(c1);
        app.Documents.Add(doc, true);
        tree = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree;
        BrowserNode c1Node = tree.TopComponent.Children.Single(n => n.ModelObject.Object == c1);
        planeNode = c1Node.Children.Single(n => n.ModelObject.Object == plane);
        // C:1's row opened (its expander clicked), so the plane's row shows
        Click(c1Node.Gadgets.OfType<Expander>().Single().Extents);
    }

    PathedObject PlaneInC1()
    {
        return new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c1, plane });
    }

    [Fact]
    public void SliceFromThePlanesBrowserMenu_InsideAPlacedPart_CutsWhereThePlaneIsPlaced()
    {
        // Slice from the plane's browser menu (016, 061's command), OK: the section plane lies at the plane as placed
        BrowserTests.Menu(app, doc, planeNode, "SliceGraphicsCommand");
        Assert.IsType<Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.SliceGraphicsInteractor>(doc.Interactors.ActiveInteractor).ApplyAndEndCommand();

        FreewaySectionPlane section = ((FreewayComponent)doc.RootComponent).FreewaySectionGroup.Single();
        Assert.Equal(5, section.Position.z, 9);
        Assert.Equal(0, section.Normal.crossProduct(Vector3d.kAxisZ).length(), 9);
    }

    [Fact]
    public void ClickingThePlanesRow_InsideAPlacedPart_SelectsItThroughThePart()
    {
        Click(planeNode.CaptionGadget.Extents);

        Assert.Equal(new[] { PlaneInC1().ToArray() }, doc.SelectionSet.Select(p => p.ToArray()));
    }

    [Fact]
    public void APlaneInsideAPlacedPartSelectedElsewhere_ItsRowShowsSelected()
    {
        doc.SelectionSet.Add(PlaneInC1());
        doc.Draw();

        Assert.True(planeNode.HasObjectSelected);
    }

    [Fact]
    public void ConstraintRows_TheirFolderOpened_AreDrawnWithTheirIcons_TheSuppressedOnesOwn_AsOneSuppressedFromItsMenu()
    {
        // two flush constraints of the top between C:1's plane and C:2's, the second suppressed; C:1's row closed and the
        // constraints folder opened (their expanders clicked), the browser drawn: each row is drawn with its icon, the
        // suppressed one with its own
        var c2 = new FreewayComponentInstance { Child = c1.Child, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(c2);
        var top = (FreewayComponent)doc.RootComponent;
        var constraints = Enumerable.Range(0, 2).Select(_ => new FreewayAssyConstraint(new FreewayTrackWorkGeometry(plane, new FreewayOccurrencePath(new PathedObject(c1))),
            new FreewayTrackWorkGeometry(plane, new FreewayOccurrencePath(new PathedObject(c2))), new FreewayAssyAlignData(null, FreewayAssyData.AssySenseType.Flush, 0), top)).ToArray();
        constraints[1].SetSuppressed(true, false, false);
        foreach (var constraint in constraints)
            top.AssyConstraints.AddAssyConstraint(constraint, false);
        BrowserNode folder = OpenTheConstraintsFolder();

        var icons = folder.Children.Select(row => ((BrowserAssyConstraintNode)row).AssyConstraintGadget).ToArray();
        Assert.Equal(icons, tree.NodeGadgets.OfType<AssyConstraintGadget>());
        Assert.All(icons, icon => Assert.NotNull(icon.ActiveImage));
        Assert.NotSame(icons[0].ActiveImage, icons[1].ActiveImage);

        // Suppress from the first row's menu: its row gets the suppressed icon
        BrowserTests.Menu(app, doc, folder.Children.First(), "AssySuppressConstraintCommand");
        Assert.True(constraints[0].IsSuppressed());
        Assert.Same(icons[1].ActiveImage, icons[0].ActiveImage);
    }

    [Fact]
    public void AConstraintMadeBefore_SuppressedFromItsRowsMenu_Undo_LiftsTheSuppression_TheConstraintStays_RedoSuppressesAgain()
    {
        // a constraint made by Add Constraint between C:1's plane and C:2's, selected before it (one undo item); C:1's row
        // closed and the constraints folder opened, Suppress from the constraint's row's menu
        var c2 = new FreewayComponentInstance { Child = c1.Child, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(c2);
        doc.SelectionSet.Add(PlaneInC1());
        doc.SelectionSet.Add(new PathedObject(new object[] { doc.Sheet3D.Model.ComponentInstance, c2, plane }));
        app.CommandManager.Commands["AssyAddConstraintCommand"].Execute();
        ((Autodesk.Catalyst.Freeway.UI.ComponentsCommands.AssyAddConstraintCommandInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        FreewayAssyConstraint made = Assert.Single(((FreewayComponent)doc.RootComponent).AssyConstraints);
        BrowserNode folder = OpenTheConstraintsFolder();
        AssyConstraintGadget icon = ((BrowserAssyConstraintNode)folder.Children.Single()).AssyConstraintGadget;
        var unsuppressed = icon.ActiveImage;
        BrowserTests.Menu(app, doc, folder.Children.Single(), "AssySuppressConstraintCommand");
        var suppressed = icon.ActiveImage;
        Assert.NotSame(unsuppressed, suppressed);

        // Undo lifts the suppression (the row's icon drawn again) and leaves the constraint; Redo suppresses it again
        app.CommandManager.Commands["Undo"].Execute();
        Assert.False(made.IsSuppressed());
        Assert.Same(made, Assert.Single(((FreewayComponent)doc.RootComponent).AssyConstraints));
        Assert.Same(unsuppressed, icon.ActiveImage);
        app.CommandManager.Commands["Redo"].Execute();
        Assert.True(made.IsSuppressed());
        Assert.Same(suppressed, icon.ActiveImage);
    }

    // C:1's row closed and the constraints folder opened (their expanders clicked), the browser drawn
    BrowserNode OpenTheConstraintsFolder()
    {
        Click(tree.TopComponent.Children.Single(n => n.ModelObject.Object == c1).Gadgets.OfType<Expander>().Single().Extents);
        BrowserNode folder = tree.TopComponent.Children.OfType<BrowserAssyConstraintsFolderNode>().Single();
        Click(folder.Gadgets.OfType<Expander>().Single().Extents);
        doc.Draw();
        return folder;
    }

    // a left click in the browser, the pointer moved there first
    void Click(System.Drawing.Rectangle at)
    {
        app.EventManager.MouseEvents.FireMove(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, at.X + 2, at.Y + 2, 0)));
        app.EventManager.MouseEvents.FireClick(new MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, at.X + 2, at.Y + 2, 0)));
    }
}
