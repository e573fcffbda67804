using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Xunit;
using ControlsPlugIn = Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn;

public class ControlsTests
{
    // The host UI layer (a host hands it to the main frame): records what the controls ask of it.
    class HostSupport : IControlSupport, ISupportForControl
    {
        public readonly List<string> Calls = new List<string>();
        public ISupportForControl GetSupport(IControl control) { return this; }
        public ISupportForRibbon SupportForRibbon { get { return null; } }
        public ISupportForRibbonPage SupportForRibbonPage { get { return null; } }
        public ISupportForToolTip SupportForToolTip { get { return null; } }
        public ISupportForToolboxPanels SupportForToolboxPanels { get { return null; } }
        public ISupportForStatusBar SupportForStatusBar { get { return null; } }
        public void SetText(IControl c, string text) { Calls.Add("text " + text); }
        public bool GetEnabled(IControl c) { return true; }
        public void SetEnabled(IControl c, bool enabled) { Calls.Add("enabled " + enabled); }
        public void SetVisible(IControl c, bool visible) { Calls.Add("visible " + visible); }
        public void SetIcon(IControl c, Icon icon) { Calls.Add("icon"); }
    }

    class Entry : IMRUEntry
    {
        public string FullFilePath { get; set; }
        public bool Pinned { get; set; }
        public long AccessTime { get; set; }
        public string LastSavedBy { get; set; }
    }

    class Store : IMostRecentlyUsed, IMRUList
    {
        public List<IMRUEntry> Entries = new List<IMRUEntry>();
        public IMRUList ReadMRUList() { return this; }
        public void AddMRUEntry(string fileName) { }
        public IEnumerator<IMRUEntry> GetEnumerator() { return Entries.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    class Doc : Document { public Doc() : base(null) { } }

    [Fact]
    public void PlugIn_ActivatedByHost_AddsEventSources()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Ribbon).Assembly.Location })); }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Autodesk.Catalyst.Components.Controls (Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn, flags ", output.ToString());
        Assert.Contains("AutoCreateCommands)", output.ToString());

        var app = new Application();
        IPlugIn plugIn = new ControlsPlugIn();
        plugIn.OnActivate(app);
        Assert.NotNull(app.EventManager["Catalyst-Events-StatusBar"]);
        var ribbonEvents = (RibbonEvents)app.EventManager["Catalyst-Events-Ribbon"];
        RibbonSizeChangedEventContext seen = null;
        ribbonEvents.OnRibbonSizeChanged += c => seen = c;
        ribbonEvents.FireRibbonSizeChanged(new RibbonSizeChangedEventContext(this, EventTiming.Before, false, true, new Size(800, 90), new Size(800, 120)));
        Assert.Equal(90, seen.NewRibbonSize.Height);
        seen = null;
        ribbonEvents.Enabled = false;
        ribbonEvents.FireRibbonSizeChanged(new RibbonSizeChangedEventContext(this, EventTiming.After, false, true, new Size(800, 90), new Size(800, 120)));
        Assert.Null(seen);
        plugIn.OnDeactivate();
        Assert.Null(app.EventManager["Catalyst-Events-Ribbon"]);
    }

    [Fact]
    public void Definitions_BuildRibbonModel()
    {
        var contexts = new ControlContexts();
        ControlDefinitions defs = contexts.Create("App").ControlDefinitions;
        Assert.True(contexts.Contains("App"));
        Assert.Throws<ArgumentException>(() => contexts.Create("App"));

        RibbonPage home = defs.CreateRibbonPage("Home");
        home.Order = 65536;
        RibbonPage tools = defs.CreateRibbonPage("Tools");
        tools.Order = 1;
        var ribbon = new Ribbon(new Application());
        ribbon.Pages.Add(home);
        ribbon.Pages.Add(tools);
        Assert.Equal(new[] { "Tools", "Home" }, ribbon.Pages.Select(p => p.UniqueIdentifier));
        Assert.Same(home, ribbon.Pages.HomePage);
        Assert.False(ribbon.Pages.SetHomePage()); // no host ribbon to select it in

        RibbonPageGroup group = defs.CreateRibbonPageGroup("Create");
        tools.Groups.Add(group);
        group.Controls.Add(defs.CreateRibbonControlButton("Extrude"));
        Assert.Same(defs.RibbonControls["Extrude"], tools.Groups["Create"].Controls[0]);
        Assert.IsType<RibbonControlMenuButton>(defs.CreateRibbonControlSplitButton("More", RibbonListButtonStyle.MenuButton));
        Assert.IsType<RibbonControlSplitButton>(defs.CreateRibbonControlSplitButton("Split", RibbonListButtonStyle.SplitButton));
    }

    [Fact]
    public void Controls_GoThroughHostSupport()
    {
        var app = new Application();
        var button = new ControlContexts().Create("C").ControlDefinitions.CreateRibbonControlButton("B");
        Assert.Equal(7, new TaskDialog("t") { DefaultRadioButton = 7 }.Show()); // no host: no dialog
        var host = new HostSupport();
        app.MDIParent.ControlSupport = host;
        button.Text = "Go";
        button.Visible = false; // (Enabled also asks WPF to requery commands: not under Mono)
        Assert.Equal(new[] { "text Go", "visible False" }, host.Calls);
        Assert.Equal("Go", button.ShortText);
        Assert.Equal(0, new TaskDialog("t").Show()); // the host shows no task dialogs
    }

    [Fact]
    public void ApplicationMenu_RecentDocumentsFromStore()
    {
        string file = Path.Combine(Path.GetTempPath(), "mru" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(file, "x");
        try
        {
            var store = new Store();
            store.Entries.Add(new Entry { FullFilePath = file, Pinned = true, AccessTime = 86400, LastSavedBy = "ann" });
            store.Entries.Add(new Entry { FullFilePath = Path.Combine(Path.GetTempPath(), "gone.ipt"), AccessTime = 0 });
            var menu = new ControlContexts().Create("M").ControlDefinitions.CreateApplicationMenu("Menu");
            menu.MostRecentlyUsed = store;
            menu.OnBuildMRUList();
            var items = menu.ApplicationMenuRecentDocuments.Cast<ApplicationMenuDocuemntItem>().ToList();
            Assert.Equal(new[] { Path.GetFileName(file), "gone.ipt" }, items.Select(i => i.Text));
            Assert.True(items[0].IsPinned);
            Assert.Equal(new DateTime(1900, 1, 2), items[0].LastAccessTime);
            Assert.Equal("ann", items[0].LastSavedBy);
            Assert.NotNull(items[1].Image); // icon of a stand-in temp file
            Assert.False(menu.FreshMRUListRequired);
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void ToolboxPanes_FilteredByActiveDocument()
    {
        var app = new Application();
        ToolboxPanel panel = new ToolboxPanels(app).Add("Left", 1, ToolboxPanels.DockStyle.Left);
        ToolboxPane browser = panel.Panes.Add(new System.Windows.Forms.Panel(), "Browser", 2);
        ToolboxPane parts = panel.Panes.Add(new System.Windows.Forms.Panel(), "Parts", 1);
        var doc = new Doc();
        parts.FilterDocuments = true;
        parts.FilteredDocuments.Add(doc);
        Assert.Equal(new[] { browser }, panel.Panes.AllowablePanes);
        app.ActiveDocument = doc;
        Assert.Equal(2, panel.Panes.AllowablePanes.Count);
        Assert.Same(parts, panel.Panes[0]); // ordered
        panel.OnToolboxPaneDisplayModeChanged(PaneDisplayMode.Thumbnail); // no pane subscriber
        Assert.Equal(PaneDisplayMode.Thumbnail, browser.DisplayMode);
    }

    class PaneHost : HostSupport, ISupportForToolboxPanes
    {
        public void SelectPane(IControl panes, int index) { Calls.Add("pane " + index); }
    }

    [Fact]
    public void SelectPane_ByAnIdentifierNoPaneHas_SelectsNone()
    {
        var app = new Application();
        var host = new PaneHost();
        app.MDIParent.ControlSupport = host;
        ToolboxPanes panes = new ToolboxPanels(app).Add("Left", 1, ToolboxPanels.DockStyle.Left).Panes;
        panes.Add(new System.Windows.Forms.Panel(), "Browser", 1);
        panes.Add(new System.Windows.Forms.Panel(), "Parts", 2);
        panes.SelectPane("Parts");
        panes.SelectPane("Missing");
        Assert.Equal(new[] { "pane 1" }, host.Calls.Where(c => c.StartsWith("pane")));
    }

    // A node of a tree the host shows: its name, parent and flag as the host keeps them.
    class TreeNode : Node
    {
        readonly Nodes mChildren = new Nodes();
        bool mValidInput = true;
        public override string Name { get; set; }
        public override Node Parent { get; set; }
        public override Nodes Children { get { return mChildren; } }
        public override bool ValidInput { get { return mValidInput; } set { mValidInput = value; } }
    }

    [Fact]
    public void NodeName_NotYetGivenBesideANamedSibling_IsReportedEmpty()
    {
        var parent = new TreeNode { Name = "Assembly" };
        var box = new TreeNode { Name = "Box", Parent = parent };
        var unnamed = new TreeNode { Parent = parent };
        parent.Children.AddLast(box);
        parent.Children.AddLast(unnamed);
        Assert.Null(box["Name"]);
        Assert.Equal("Name cannot be empty or duplicate.", unnamed["Name"]);
        Assert.False(unnamed.ValidInput);
    }

    [Fact]
    public void ToolTipUpdate_WithHostSupportOfAnotherKind_DoesNothing()
    {
        var app = new Application();
        app.MDIParent.ControlSupport = new HostSupport();
        ControlDefinitions defs = new ControlContexts().Create("T").ControlDefinitions;
        defs.CreateApplicationMenuItem("Open").UpdateTooTip();
        defs.CreateRibbonControlButton("Save").UpdateTooTip();
    }
}
