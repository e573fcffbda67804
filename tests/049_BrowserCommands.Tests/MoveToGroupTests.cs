using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands;
using Pos = Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition;
using Xunit;

// Move To Group into a group of another component, from the modeller's start (../ModellerStart.cs) as
// BrowserCommandsTests begins.
public class MoveToGroupTests
{
    [Fact]
    public void MoveToGroup_ASheetIntoAGroupOfAnotherPart_ItsCopyLandsThere_UndoTakesItOut()
    {
        var app = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(BrowserCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);

        // S:1 holds the sheet SH in its group; PartA's A:1 an empty group
        var s = new FreewayComponent(doc);
        var a = new FreewayComponent(doc);
        var s1 = new FreewayComponentInstance { Child = s, Parent = doc.RootComponent, Visible = true };
        var a1 = new FreewayComponentInstance { Child = a, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(s1);
        doc.RootComponent.ReferencedComponentInstances.Add(a1);
        FreewaySurfaceGroup sGroup = new FreewaySurfaceGroup(), aGroup = new FreewaySurfaceGroup();
        s.FreewaySurfaceGroups.Add(sGroup, true);
        a.FreewaySurfaceGroups.Add(aGroup, true);
        var sh = new FreewayBody(s.Bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 0)) };
        s.Bodies.Add(sh);
        sGroup.Add(sh, null, Pos.None);

        // SH's path selected, the command given A:1's group: SH is cut and pasted deep into the group (137), its copy
        // moved and SH deleted through 019's requests (the kernel's: neither changes the model here)
        var shPo = new PathedObject(s1);
        shPo.Push(s.FreewaySurfaceGroups);
        shPo.Push(sGroup);
        shPo.Push(sh);
        doc.SelectionSet.Add(shPo);
        var groupPo = new PathedObject(a1);
        groupPo.Push(a.FreewaySurfaceGroups);
        groupPo.Push(aGroup);
        app.CommandManager.Commands[Names.Commands.MoveToGroupCommand].Execute(groupPo);

        var copy = Assert.Single(aGroup.Bodies);
        Assert.NotSame(sh, copy);
        Assert.Same(aGroup, copy.Group);
        Assert.Same(copy, a.Bodies.Single());
        app.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandUndo].Execute();
        Assert.Empty(aGroup.Bodies);
        Assert.Empty(a.Bodies);
    }

    [Fact]
    public void MoveToGroup_GivenAComponentInsteadOfAGroup_MovesNothing()
    {
        var app = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(BrowserCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var s = new FreewayComponent(doc);
        var s1 = new FreewayComponentInstance { Child = s, Parent = doc.RootComponent, Visible = true };
        doc.RootComponent.ReferencedComponentInstances.Add(s1);
        FreewaySurfaceGroup sGroup = new FreewaySurfaceGroup();
        s.FreewaySurfaceGroups.Add(sGroup, true);
        var sh = new FreewayBody(s.Bodies) { BodyType = FreewayBodyType.Sheet, ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 0)) };
        s.Bodies.Add(sh);
        sGroup.Add(sh, null, Pos.None);
        var shPo = new PathedObject(s1);
        shPo.Push(s.FreewaySurfaceGroups);
        shPo.Push(sGroup);
        shPo.Push(sh);
        doc.SelectionSet.Add(shPo);

        // the command is handed the component's instance, no group: the sheet stays where it is
        app.CommandManager.Commands[Names.Commands.MoveToGroupCommand].Execute(new PathedObject(s1));
        Assert.Same(sh, sGroup.Bodies.Single());
    }
}
