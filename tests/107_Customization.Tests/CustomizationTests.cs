using System;
using System.IO;
using Autodesk.AutoCAD.Customization;
using Xunit;

public class CustomizationTests : IDisposable
{
    readonly string file = Path.GetTempFileName();

    CustomizationSection Load()
    {
        File.WriteAllText(file, "<CustomizationSection><MenuGroup><MacroGroups><MacroGroup Name='Main'>" +
            "<MenuMacro ElementID='MM_1'><Macro><Name>Line</Name><Command>^C^C_line</Command><Tag>draw</Tag></Macro></MenuMacro>" +
            "<MenuMacro ElementID='MM_2'><Macro><Tag>edit</Tag><Tag>draw</Tag></Macro></MenuMacro></MacroGroup></MacroGroups>" +
            "<TabletMenus><TabletMenu ElementID='TM_1' Rows='2' Columns='3'><TabletMenuItem ElementID='TMI_1'><MacroID>MM_1</MacroID>" +
            "</TabletMenuItem></TabletMenu></TabletMenus><MouseButtons><ButtonGroup ElementID='BG_1'><Alias>BUTTONS1</Alias>" +
            "<ButtonItem><MacroID>MM_2</MacroID></ButtonItem></ButtonGroup></MouseButtons><LispFiles><string>a/x.lsp</string></LispFiles>" +
            "</MenuGroup></CustomizationSection>");
        return new CustomizationSection(file);
    }

    public void Dispose() { File.Delete(file); }

    [Fact]
    public void FileIsLoadedChangedSavedAndReadBack()
    {
        CustomizationSection cs = Load();
        MenuGroup group = cs.MenuGroup;
        Assert.Equal("^C^C_line", group.TabletMenus[0].TabletMenuItems[0].MenuMacroReference.macro.Command);
        Assert.False(cs.IsModified);
        TabletMenu menu = new TabletMenu(group);
        new TabletMenuItem(menu, group.MacroGroups[0].MenuMacros[1]);
        menu.AddBlankLine();
        new TabletMenuItem(menu, group.TabletMenus[0].TabletMenuItems[0], -1);
        group.TabletMenus[0].Rows = 4;
        Assert.True(cs.IsModified);
        cs.Save();

        group = new CustomizationSection(file).MenuGroup;
        Assert.Equal(4, group.TabletMenus[0].Rows);
        Assert.Equal(625, group.TabletMenus[1].TabletArea);
        Assert.Equal("MM_2", group.TabletMenus[1].TabletMenuItems[0].MenuMacroReference.ElementID);
        Assert.True(group.TabletMenus[1].TabletMenuItems[1].BlankLine);
        MenuMacro copy = group.TabletMenus[1].TabletMenuItems[2].MenuMacroReference;
        Assert.NotEqual("MM_1", copy.ElementID);
        Assert.Equal("^C^C_line", copy.macro.Command);
    }

    [Fact]
    public void ChangedElementIsStampedAsUserModified()
    {
        TabletMenu menu = Load().MenuGroup.TabletMenus[0];
        Assert.Equal(Autodesk.AutoCAD.Customization.Version.CurrentVersion, menu.ModifiedRevision);
        Assert.False(menu.UserModified());
        menu.Columns = 3;
        Assert.False(menu.UserModified());
        menu.Columns = 4;
        Assert.True(menu.UserModified());
    }

    [Fact]
    public void TakenElementIdIsReissued()
    {
        CustomizationSection cs = Load();
        TabletMenu menu = new TabletMenu(cs.MenuGroup);
        Assert.StartsWith("TMU_191_", menu.ElementID);
        menu.ElementID = "TM_1";
        Assert.NotEqual("TM_1", menu.ElementID);
        menu.ElementID = "TM_FREE";
        Assert.Equal("TM_FREE", menu.ElementID);
        RibbonUtil.IssueUIDFromCustomizationSection(cs, menu, "RBN");
        Assert.StartsWith("RBN_191_", menu.ElementID);
    }

    [Fact]
    public void RenamedElementIsStampedAsUserModified()
    {
        CustomizationSection cs = Load();
        TabletMenu menu = cs.MenuGroup.TabletMenus[0];
        menu.ElementID = "TM_FREE";
        Assert.Equal("TM_FREE", menu.ElementID);
        Assert.True(menu.UserModified());
        Assert.True(cs.IsModified);
    }

    [Fact]
    public void CollectionsKeepTheirRules()
    {
        MenuGroup group = Load().MenuGroup;
        Assert.Throws<ArgumentException>(() => group.MacroGroups.Add(new MacroGroup("MAIN", false, group)));
        Assert.Null(group.MacroGroups.Clone(group.MacroGroups[0]));
        Assert.Equal(new[] { "draw", "edit" }, group.MacroGroups[0].MenuMacros.AllTags.ToArray());

        ContainerCloneAction action = ContainerCloneAction.Check;
        ButtonGroup copy = (ButtonGroup)group.MouseButtons.Clone(group.MouseButtons[0], null, ref action);
        Assert.Same(copy, group.MouseButtons.GetGroupByNumber(2));
        Assert.Equal("MM_2", copy.ButtonItems[0].MacroID);

        Assert.Equal(0, group.LispFiles.Add("b/X.LSP"));
        Assert.Equal("b/X.LSP", group.LispFiles[0]);
        Assert.Single(group.LispFiles);
    }

    [Fact]
    public void RibbonWorkspaceDataIsWrittenAndRead()
    {
        string xml = "<WSRibbonRoot Collapsed=\"false\">\n    <TabReference Group=\"ACAD\" Id=\"ID_Home\" />\n" +
            "    <TabReference Group=\"ACAD\" Id=\"ID_Insert\" />\n</WSRibbonRoot>";
        Assert.Equal(xml, RibbonUtil.WriteRibbonWorkspaceData(RibbonUtil.ReadRibbonWorkspaceData(xml)));
        Assert.Null(RibbonUtil.ReadRibbonWorkspaceData("<Workspace />"));
        string group, id;
        RibbonUtil.SplitId(RibbonUtil.FormatId("ACAD", "ID_Line.2"), out group, out id);
        Assert.Equal("ACAD", group);
        Assert.Equal("ID_Line.2", id);
    }

    [Fact]
    public void StampedElementKeepsTheCurrentVersion()
    {
        TabletMenu menu = Load().MenuGroup.TabletMenus[0];
        menu.Columns = 4;
        Assert.Equal(Autodesk.AutoCAD.Customization.Version.CurrentVersion, menu.ModifiedRevision);
    }
}
