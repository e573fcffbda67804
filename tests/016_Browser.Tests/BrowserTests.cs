using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

// The modeller's start runs the browser plug-in behind the product's time-out check (../ModellerStart.cs; the
// start's folder holds the display, body, objects and browser plug-ins): when a modeller document opens, the
// browser lists the document's objects under the document's top node.
public class BrowserTests
{
    [Fact]
    public void FileNew_FromTheStart_TheBrowserShowsTheNewDocumentsTree()
    {
        var app = ModellerStart.Run();

        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();

        var doc = (FreewayDocument)app.ActiveDocument;
        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        Assert.Same(doc.Sheet3D.Model.ComponentInstance, browser.AssemblyTree.TopComponent.ModelObject.Object);
    }

    [Fact]
    public void DocumentActivated_TheBrowserFollowsTheUsersViewSetting()
    {
        var app = ModellerStart.Run();
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        var first = (FreewayDocument)app.ActiveDocument;
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        BrowserTree tree = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(first).AssemblyTree;
        Assert.True(tree.IsShowing());

        // the user hides the browser, then goes back to the first document: its tree follows
        ((Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings.ViewSettings)app.FreewayViewSettings).ShowBrowser = false;
        app.SetActiveDocument(first);

        Assert.False(tree.IsShowing());
    }

    [Fact]
    public void DocumentOpened_BrowserListsTheDocumentsObjects()
    {
        var app = ModellerStart.Run();

        // a document of the start's type whose root holds what an opened file put there, added as the framework adds
        // a document made elsewhere
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        doc.DocDisplayName = "Part1";
        var root = (FreewayComponent)doc.RootComponent;
        root.Features.Add(new FreewayFeature { FreewayDisplayName = "Extrude1", Component = root });
        root.Bodies.Add(new FreewayBody(root.Bodies) { FreewayName = "Body1" });
        root.Sketches.Add(new Sketch(root.Sketches, 0) { FreewayDisplayName = "Sketch1" });
        app.Documents.Add(doc, true);

        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        BrowserNode top = browser.AssemblyTree.TopComponent;
        Assert.Equal("Part1", top.Name);
        Assert.Equal(new[] { "Origin", "Body1", "Sketches", "Extrude1" }, top.Children.Select(n => n.Name));
        Assert.Equal("Sketch1", Assert.IsType<BrowserSketchGroupNode>(top.Children.ElementAt(2)).Children.Single().Name);
        Assert.IsType<BrowserFeatureNode>(top.Children.Last());
    }

    [Fact]
    public void BrowserShownWhileAPlacedPartIsHighlightedInTheView_ItsFirstDrawShowsThePartsRowPreselected()
    {
        var app = ModellerStart.Run();
        var settings = (Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings.ViewSettings)app.FreewayViewSettings;
        settings.ShowBrowser = false;
        FreewayDocument doc = PartWithAGroupedSheet(app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x);
        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);

        // the mouse over S:1 in the view (over no row), then the browser shown as 049's View Browser shows it, and drawn
        doc.HighlightSet.Add(Row(browser, s1).MakePathedObject());
        settings.ShowBrowser = true;
        browser.BrowserEventHandler.ToggleBrowserVisibility();
        doc.Draw();

        Assert.True(Row(browser, s1).HasObjectPreSelected);
    }

    [Fact]
    public void FileClose_FromTheStart_TheFrameTheBrowserAndTheThumbnailGoWithTheDocument()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        var first = app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var second = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        // the document selector (056) as the status bar (057) makes it
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();
        Assert.Equal(2, selector.Items.Count);
        var frame = (System.Windows.Forms.Form)second.DefaultWindow.ClientWindow.Parent;

        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandFileClose].Execute();

        Assert.Null(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(second));
        Assert.True(frame.IsDisposed);
        Assert.Same(first, app.ActiveDocument);
        Assert.Same(first, ((Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelectorItem)selector.Items.GetItem(0)).Document);
        Assert.Equal(1, selector.Items.Count);
    }

    [Fact]
    public void RenameTheTopNode_TheBrowserAndTheDocumentSelectorShowTheNewName()
    {
        FreewaySheet2D.Disabled = true;
        var app = ModellerStart.Run();
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        BrowserNode top = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).AssemblyTree.TopComponent;
        // the document selector (056) as the status bar (057) makes it
        var selector = new Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls.DocSelector(app);
        selector.Show();
        var thumbnail = ((Autodesk.Catalyst.UI.Common.HUDs.DocSelector.SelectorItemHud)selector.Items.GetItem(0).ItemHUD).GetHUDBaseItem();
        var image = thumbnail.ImageForHighlight;

        // 106's Rename on the top node, as the browser's name editor ends with Enter
        app.CommandManager.Commands["RenameObjectCommand"].Execute(new object[] { null, null, top.ModelObject });
        ((Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates.RenameObjectCmdState)((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).CommandStates.Single()).EndEdit("Assembly", true);

        // the rename is a change of the document, which its top row marks with "*"
        Assert.Equal("Assembly*", top.Name);
        // the selector heard of it (the browser-object events): the thumbnail is drawn again with the new name
        Assert.NotSame(image, thumbnail.ImageForHighlight);
    }

    [Fact]
    public void SurfaceGroups_ThePartsNodeHoldsItsSurfacesWithTheGroupAndItsSheet_FollowingNewGroupMoveToGroupUndoRedoAndARebuild()
    {
        var app = ModellerStart.Run();
        FreewayDocument doc = PartWithAGroupedSheet(app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x);
        var browsers = FreewayBrowserPlugIn.BrowserManager;
        System.Func<BrowserControl> browser = () => browsers.GetBrowserControlFor(doc);
        var groups = s.FreewaySurfaceGroups;

        // S:1's node holds X (solid, in no group) and the surfaces node, GS's node under it and SH's under GS
        Assert.Equal(new object[] { s.Origin, x, groups }, Under(browser(), s1));
        Assert.IsType<BrowserSurfacesNode>(Row(browser(), groups));
        Assert.IsType<BrowserSurfaceGroupNode>(Row(browser(), gs));
        Assert.Equal(new object[] { sh }, Under(browser(), gs));

        // New Group from the surfaces node's menu (133): its node comes under the surfaces node
        Menu(app, doc, Row(browser(), groups), "NewGroupCommand");
        FreewaySurfaceGroup g2 = groups.Last();
        Assert.Equal(new object[] { gs, g2 }, Under(browser(), groups));

        // SH's row clicked, Move To Group from G2's menu (049): SH's node moves under G2, GS (emptied) leaves
        Row(browser(), sh).SelectObject();
        Menu(app, doc, Row(browser(), g2), "MoveToGroupCommand");
        Assert.Same(g2, sh.Group);
        Assert.Equal(new object[] { g2 }, Under(browser(), groups));
        Assert.Equal(new object[] { sh }, Under(browser(), g2));

        // Undo puts SH back under GS (not made the part's default group), Redo under G2 again; a browser opened again
        // shows the same
        app.CommandManager.Commands["Undo"].Execute();
        Assert.Equal(2, groups.Count);
        Assert.False(gs.IsDefaultGroup());
        Assert.Equal(groups.Cast<object>(), Under(browser(), groups));
        Assert.Equal(new object[] { sh }, Under(browser(), gs));
        Assert.Empty(Under(browser(), g2));
        app.CommandManager.Commands["Redo"].Execute();
        Assert.Equal(new object[] { g2 }, Under(browser(), groups));
        browsers.DisposeControls();
        browsers.CreateControls();
        app.EventManager.DocumentEvents.FireDocumentOpened(new Autodesk.Catalyst.Components.Framework.Events.DocumentOpenEventContext(doc, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Post));
        Assert.Equal(new object[] { s.Origin, x, groups }, Under(browser(), s1));
        Assert.Equal(new object[] { sh }, Under(browser(), g2));
    }

    [Fact]
    public void SurfaceGroupMenu_PasteOnlyForACopiedSheet_APastedSheetBringsAPartsDefaultGroup()
    {
        var app = ModellerStart.Run();
        FreewayDocument doc = PartWithAGroupedSheet(app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x);
        var p = new FreewayComponent(doc);
        var p1 = new FreewayComponentInstance { Child = p, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(p1);
        BrowserControl browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);

        // GS's menu offers Paste (050's rule) for a copied sheet, not for a copied solid
        foreach (FreewayBody body in new[] { x, sh })
        {
            doc.SelectionSet.Clear();
            Row(browser, body).SelectObject();
            app.CommandManager.Commands["CopyObjectsCommand"].Execute();
            Assert.Equal(body == sh, Menu(app, doc, Row(browser, gs)).Contains("PasteObjectsCommand"));
        }

        // the sheet pasted from P:1's menu: 050 makes P's default group, whose node comes with the copy's under it; pasted
        // again from that group's menu, the second copy's node comes under it too
        Menu(app, doc, Row(browser, p1), "PasteObjectsCommand");
        ((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        FreewaySurfaceGroup pDefault = p.FreewaySurfaceGroups.GetDefaultGroup();
        Assert.Contains(p.FreewaySurfaceGroups, Under(browser, p1));
        Assert.Equal(new object[] { pDefault }, Under(browser, p.FreewaySurfaceGroups));
        Assert.Equal(pDefault.Bodies.Cast<object>(), Under(browser, pDefault));
        Menu(app, doc, Row(browser, pDefault), "PasteObjectsCommand");
        ((Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor)doc.Interactors.ActiveInteractor).ApplyAndEndCommand();
        Assert.Equal(2, pDefault.BodyCount);
        Assert.Equal(pDefault.Bodies.Cast<object>(), Under(browser, pDefault));
    }

    [Fact]
    public void SurfaceGroupMenu_ValidateAndStitch_TakeTheGroupsSheets()
    {
        var app = ModellerStart.Run();
        FreewayDocument doc = PartWithAGroupedSheet(app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x);

        // Validate from GS's menu selects GS's sheets and starts 133's command, whose state takes them up
        Menu(app, doc, Row(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc), gs), "ValidateCommand");
        var validate = Assert.IsType<Autodesk.Catalyst.Freeway.UI.SurfaceCommands.ValidateCmdInteractor>(doc.Interactors.ActiveInteractor);
        Assert.Equal(new[] { sh }, (System.Collections.Generic.List<FreewayBody>)validate.GetType().GetField("mSelectedBodies", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(validate));

        // Stitch from GS's menu selects the group: the command takes GS's sheets through the group's path
        Menu(app, doc, Row(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc), gs), "StitchCommand");
        var stitch = Assert.IsType<Autodesk.Catalyst.Freeway.UI.SurfaceCommands.StitchCmdInteractor>(doc.Interactors.ActiveInteractor);
        Assert.Equal(new object[] { sh }, ((System.Collections.Generic.List<PathedObject>)stitch.GetType().GetField("mBodyPObjList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stitch)).Select(p => p.Object));

        // Validate from SH's own menu selects SH by its row's path, the sheet once at its end
        doc.SelectionSet.Clear();
        Menu(app, doc, Row(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc), sh), "ValidateCommand");
        Assert.Equal(new[] { Row(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc), sh).MakePathedObject().ToArray() }, doc.SelectionSet.Select(p => p.ToArray()));
    }

    [Fact]
    public void NewComponentFromTheTopRow_ItsDocumentIsChangedAndItsTopRowShowsAStar_AnotherStaysClean_UndoLeavesItChanged()
    {
        var app = ModellerStart.Run();
        var b = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var c = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        b.Activate();
        BrowserNode top = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(b).AssemblyTree.TopComponent;

        // New Component from B's top row (106): B is changed, and its request draws the top row's name with "*"
        Menu(app, b, top, "NewComponentCommand");
        Assert.True(b.IsDirty());
        Assert.EndsWith("*", top.Gadgets.OfType<Caption>().Single().CaptionText.Message);
        Assert.False(c.IsDirty());
        app.CommandManager.Commands["Undo"].Execute();
        Assert.True(b.IsDirty());
    }

    [Fact]
    public void CyclicHighlight_EachTickOnThenOff_ShowsAllChildrenThenEachChildInTurn()
    {
        var app = ModellerStart.Run();
        FreewayDocument doc = PartWithAGroupedSheet(app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x);
        BrowserNode row = Row(FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc), s1);
        List<PathedObject> children = row.CyclicObjectsToHighlight();
        Assert.Equal(3, children.Count);
        var node = new CyclingNode(row);
        var shown = new List<object>();
        app.EventManager.SelectionEvents.OnSelectionEventQueryHighlightAdorner += context => shown.Add(context.AdornedObject.Object);
        var step = typeof(BrowserNode).GetMethod("ShowInCycle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        // the hover shows tick 0; the timer's ticks follow, on (even) and off (odd) in turn
        var ticks = new List<object[]>();
        node.HighlightObject();
        ticks.Add(shown.ToArray());
        for (int tick = 1; tick < 2 * (children.Count + 1); tick++)
        {
            shown.Clear();
            step.Invoke(node, null);
            ticks.Add(shown.ToArray());
        }
        node.OnMouseLeave();

        var expected = new List<object[]> { children.Select(p => p.Object).ToArray(), new object[0] };
        foreach (PathedObject child in children)
        {
            expected.Add(new[] { child.Object });
            expected.Add(new object[0]);
        }
        Assert.Equal(expected, ticks);
    }

    // a node for a row's object that cycles its highlight through the row's children
    class CyclingNode : BrowserNode
    {
        readonly BrowserNode mRow;
        public CyclingNode(BrowserNode row) : base(row.Browser, row.ModelObject) { mRow = row; }
        public override HighlightType HighlightType { get { return HighlightType.HighlightCyclic; } }
        public override List<PathedObject> CyclicObjectsToHighlight() { return mRow.CyclicObjectsToHighlight(); }
    }

    // a document whose root places part S as S:1, S holding the sheet SH in its group GS and the solid X in none, added
    // as the framework adds a document made elsewhere
    static FreewayDocument PartWithAGroupedSheet(Autodesk.Catalyst.Components.Framework.Objects.Application app, out FreewayComponent s, out FreewayComponentInstance s1, out FreewaySurfaceGroup gs, out FreewayBody sh, out FreewayBody x)
    {
        var type = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeManager(app.RegisteredTypeFactories).Query(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var doc = (FreewayDocument)type.Factory.Create(type, null);
        s = new FreewayComponent(doc);
        s1 = new FreewayComponentInstance { Child = s, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(s1);
        gs = new FreewaySurfaceGroup { FreewayName = "GS" };
        s.FreewaySurfaceGroups.Add(gs, true);
        x = new FreewayBody(s.Bodies) { FreewayName = "X", BodyType = FreewayBodyType.Solid, ProviderInformation = new FreewayProviderInformationForBody(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(1, 0)) { SolidHandle = 1 } };
        sh = new FreewayBody(s.Bodies) { FreewayName = "SH", BodyType = FreewayBodyType.Sheet, ASMBodyType = FreewayASMBodyType.kAcisSheetBody, ProviderInformation = new FreewayProviderInformationForBody(new Autodesk.Catalyst.Freeway.Components.FITag.TagIdType(2, 0)) { SolidHandle = 2 } };
        s.Bodies.Add(x);
        s.Bodies.Add(sh);
        gs.Add(sh, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        app.Documents.Add(doc, true);
        return doc;
    }

    // the one row of the object in the document's assembly tree, and the objects of the rows under it
    static BrowserNode Row(BrowserControl browser, object o)
    {
        return Rows(browser.AssemblyTree.TopComponent).Single(n => n.ModelObject.Object == o);
    }

    static object[] Under(BrowserControl browser, object o)
    {
        BrowserNode row = Row(browser, o);
        return row.HasChildren() ? row.Children.Select(n => n.ModelObject.Object).ToArray() : new object[0];
    }

    static IEnumerable<BrowserNode> Rows(BrowserNode node)
    {
        return new[] { node }.Concat(node.HasChildren() ? node.Children.SelectMany(Rows) : Enumerable.Empty<BrowserNode>());
    }

    // the node's browser menu (016), as a right-click opens it (its release lets it stay); the item chosen, if any, and
    // a release closes it (as tests/049 chooses); the commands its items offer
    internal static string[] Menu(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, BrowserNode node, string choose = null)
    {
        BrowserControl browser = node.Browser.BrowserControl;
        browser.BrowserContextMenu.ShowContextMenu(node, new System.Drawing.Point(10, 10), true, null);
        app.EventManager.MouseEvents.FireUp(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, 10, 10, 0)));
        var items = browser.AssemblyTree.Window.HeadsUpDisplays.OfType<BrowserCtxMenuWindow>().Single().ControlView.OfType<Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemButton>().ToArray();
        if (choose != null)
        {
            var item = items.Single(b => b.UniqueIdentifier == choose);
            item.OnClick(new PathedObject(item));
        }
        app.EventManager.MouseEvents.FireUp(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, doc, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 10, 10, 0)));
        return items.Select(b => b.UniqueIdentifier).ToArray();
    }
}
