using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.MaterialSelector;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Button = Autodesk.Catalyst.Components.MaterialSelector.Button;
using ToolBar = Autodesk.Catalyst.Components.MaterialSelector.ToolBar;

public class MaterialSelectorTests
{
    [Fact]
    public void PlugIn_ActivatedByHost()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(MaterialListBuilder).Assembly.Location })); }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Autodesk.Catalyst.Components.MaterialSelector (Autodesk.Catalyst.Components.MaterialSelector.Plugin.MaterialSelectorPlugin, flags NONE, UserInterface)", output.ToString());
    }

    [Fact]
    public void MaterialList_FromSystemLibrary_RegistersMetalVariantsAndTextures()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<AssetLibrary Id=\"SystemLibrary\">" +
            "<Asset Id=\"Metal-017\" />" +
            "<Asset Id=\"Wood-061\" TextureFile=\"ash.png\" UScale=\"2\" VScale=\"4\" Rotate=\"90\" /></AssetLibrary>");
        try { AssetLibrary.Load(file); }
        finally { File.Delete(file); }

        MaterialListBuilder builder = Builder();
        Assert.Equal("SystemLibrary", builder.GetLibId("Metal-017"));
        // the pattern texture of the library's asset, its scale the mean of U and V
        Assert.Equal("ash.png", builder.GetTextureFile("Wood-061"));
        Assert.Equal(3f, builder.IdToItemMap["Wood-061"].Scale);
        Assert.Equal(MaterialItem.ColorPreference.UseCurrent, builder.GetColorPreference("Paint-001"));

        // chrome (finishes): four plain finishes and polished/satin for each relief, each a copy of the base asset
        string id = "[NamedAsset]Metal-017,Chrome,[ReliefPattern]1[Finish]1";
        NamedAssetInfo info = builder.GetNamedAssetInfo(id);
        Assert.Equal("Metal-017", info.BaseMaterialID);
        AssetLibrary.Asset asset = AssetLibrary.Asset.FromIntPtr(info.AssetInstance);
        Assert.Equal(ReliefPattern.ReliefPattern_KnurlRelief, asset.ReliefPattern);
        Assert.Equal(Finish.Finish_Polished, asset.Finish);
        Assert.True(builder.IsValidMaterial(id));
        // aluminium is not in the library: its group is empty
        Assert.Null(builder.GetNamedAssetInfo("[NamedAsset]Metal-040,Aluminum,[ReliefPattern]1[Finish]0"));

        var menu = new List<CtxMenuInfo>();
        builder.Build(menu);
        Assert.Equal(new[] { "Metal", "Wood", "Plastic", "Glass", "Paint" }, menu.Select(i => i.Id));
        var chrome = ((CtxMenuDropDownItemInfo)menu[0]).DropDownList.Cast<CtxMenuDropDownItemInfo>().Single(i => i.Id == "Chrome");
        Assert.Equal(10, chrome.DropDownList.Count);

        // a group holding its own material as well as a metal subgroup shows both
        var mixed = new MaterialGroup("Mixed", builder);
        mixed.Add("Paint-099", "Own paint", MaterialItem.ColorPreference.UseCurrent);
        mixed.Add("Metal-017", "Mixed chrome", true);
        menu.Clear();
        mixed.Build(menu, null);
        Assert.Equal(new[] { "Mixed chrome", "Paint-099" }, ((CtxMenuDropDownItemInfo)menu.Single()).DropDownList.Select(i => i.Id));
    }

    // the builder is made on first use, from the library loaded before
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static MaterialListBuilder Builder()
    {
        return MaterialListBuilder.Instance;
    }

    static ModelWindow OpenDocument(out Application app)
    {
        app = new Application();
        var window = new ModelWindow();
        var document = new ModelDocument { DefaultWindow = window, ActiveModelSheet = new ModelSheet { Scene = new Scene((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null) } };
        window.ModelDocument = document;
        app.ActiveDocument = document;
        return window;
    }

    [Fact]
    public void TextureMenu_ShownOverWindow_ItemClickReachesListeners()
    {
        Application app;
        ModelWindow window = OpenDocument(out app);
        var menu = new TextureMenu(new Point(10, 20), window);
        menu.AddItems(new List<CtxMenuInfo> { new CtxMenuItemInfo("Oak", null, "Wood-115"), new CtxMenuItemInfo("Ash", null, "Wood-061") });
        menu.AddMenuItem(new CtxMenuItemInfo("Pine", null, "Wood-143"), MenuItemPosition.Top);
        Assert.Equal(new[] { "Wood-143", "Wood-115", "Wood-061" }, menu.ControlView.Select(c => c.UniqueIdentifier));

        menu.Show();
        Assert.True(menu.IsShowing());
        Assert.Contains(menu, window.HeadsUpDisplays);
        Assert.True(window.DrawCount > 0);

        string clicked = null;
        menu.OnCtxMenuItemClicked += sender => clicked = ((FwMenuItem)sender).UniqueIdentifier;
        var item = (FwMenuItem)menu.ControlView.ElementAt(1);
        Assert.Same(item, menu.GetHitItem(new Point(item.Extents.X + 1, item.Extents.Y + 1)));
        item.OnClick(new PathedObject(item));
        Assert.Equal("Wood-115", clicked);

        // a left click outside the menu closes it
        app.EventManager.MouseEvents.FireClick(new Autodesk.Catalyst.Components.Framework.Events.MouseEventContext(app, window.ModelDocument,
            new MouseEventArgs(MouseButtons.Left, 1, 900, 900, 0)));
        Assert.False(menu.IsShowing());
        Assert.DoesNotContain(menu, window.HeadsUpDisplays);
    }

    [Fact]
    public void SelectorWindow_OpensWithItsAppearanceGadget_TheWheelKeepsItsColour()
    {
        Application app;
        ModelWindow window = OpenDocument(out app);
        var selector = new Autodesk.Catalyst.Components.MaterialSelector.Main.MaterialSelector(app);
        selector.Show();
        Assert.True(selector.IsShowing());
        Assert.Contains(selector, window.HeadsUpDisplays);

        AppearanceGadget gadget = AppearanceGadget.GetInstance(app);
        Assert.True(gadget.IsComposed);
        gadget.SetColor(Color.FromArgb(255, 10, 120, 200));
        Assert.Equal(Color.FromArgb(255, 10, 120, 200), gadget.GetColor());
    }

    static Button ToolBarButton(ToolBar toolbar, string id)
    {
        var button = new Button(toolbar) { UniqueIdentifier = id };
        button.SetBackgroundImages(Button.DefaultStyle.Middle, false);
        button.SetBodyWidth(40);
        return button;
    }

    [Fact]
    public void ToolBar_ButtonsAddedOrRemovedAfterItIsPlaced_SitSideBySideFromItsCorner()
    {
        Application app;
        OpenDocument(out app);
        var toolbar = new ToolBar(app);
        toolbar.SetLocation(new Point(100, 50));
        var first = ToolBarButton(toolbar, "first");
        var second = ToolBarButton(toolbar, "second");
        var third = ToolBarButton(toolbar, "third");
        toolbar.Add(first);
        toolbar.Add(second);
        toolbar.Add(third);
        Assert.Equal(new Point(100, 50), first.Extents.Location);
        Assert.Equal(new Point(first.Extents.Right, 50), second.Extents.Location);
        Assert.Equal(new Point(second.Extents.Right, 50), third.Extents.Location);

        // the buttons after a removed one close the gap; a button added again goes at the end
        toolbar.Remove(second);
        Assert.Equal(new Point(first.Extents.Right, 50), third.Extents.Location);
        toolbar.Add(second);
        Assert.Equal(new Point(third.Extents.Right, 50), second.Extents.Location);
        Assert.Equal(second.Extents.Right, toolbar.Bounds.Right);
    }
}
