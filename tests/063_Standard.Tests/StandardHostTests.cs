using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
using Autodesk.Internal.InfoCenter;
using Autodesk.Windows;
using Xunit;
using ControlsPlugIn = Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn;

// The native standard host calls the interop members (internal to the module); the tests call them
// the same way, on interop objects of their own.
public unsafe class StandardHostTests
{
    delegate R Call<T, R>(ref T self);
    delegate void Act<T>(ref T self);
    delegate CStandardHostApplicationInterop* CreateApp(ref CStandardHostApplicationInterop self, CStandardHostApplication* p);
    delegate CStandardHostMainFrameInterop* CreateFrame(ref CStandardHostMainFrameInterop self, CStandardHostMainFrame* p);
    delegate StandardHostSupportForStatusBarInterop* CreateStatusBar(ref StandardHostSupportForStatusBarInterop self, CStandardHostStatusBar* p);
    delegate int* TimeoutDate(ref CStandardHostApplicationInterop self);
    delegate bool TitleSuffix(ref CStandardHostMainFrameInterop self, NativeValue* suffix);
    delegate void Tooltip(ref HwndProgressBarInterop self, MemoryInformation* info);
    delegate void Visible(ref HwndProgressBarInterop self, bool visible);
    delegate StandardHostSupportForToolboxPanelsInterop* CreateToolbox(ref StandardHostSupportForToolboxPanelsInterop self, CStandardHostToolBoxPanelsManager* p);

    static D Member<T, D>(string name) where D : class
    {
        MethodInfo method = typeof(T).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
        return (D)(object)Delegate.CreateDelegate(typeof(D), method);
    }

    class Service : ApplicationService
    {
        public override bool EnableDocumentNavigation() { return false; }
        public override int[] TimeoutDate { get { return new[] { 2013, 4, 1 }; } }
    }

    [Fact]
    public void ApplicationInterop_InitializesProxyWithRunningApplication()
    {
        var interop = new CStandardHostApplicationInterop();
        Member<CStandardHostApplicationInterop, CreateApp>("CreateApplicationInterop")(ref interop, null);
        var initialize = Member<CStandardHostApplicationInterop, Call<CStandardHostApplicationInterop, bool>>("InitializeApplicationProxy");
        Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application = null;
        Assert.False(initialize(ref interop)); // no application yet

        var app = new Application();
        app.ServiceManager.ApplicationService = new Service();
        Assert.True(initialize(ref interop));
        Assert.IsType<HostOnlineHelpService>(app.ServiceManager.OnlineHelpService);
        Assert.False(Member<CStandardHostApplicationInterop, Call<CStandardHostApplicationInterop, bool>>("EnableDocumentNavigation")(ref interop));
        Assert.True(Member<CStandardHostApplicationInterop, Call<CStandardHostApplicationInterop, bool>>("EnableDocumentDrop")(ref interop));
        short* time = (short*)Member<CStandardHostApplicationInterop, TimeoutDate>("GetApplicationTimeoutDate")(ref interop);
        Assert.Equal(new short[] { 2013, 4, 0, 1, 0, 0, 0, 0 }, Enumerable.Range(0, 8).Select(i => time[i]));
        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)time); // the native caller owns it

        app.ApplicationEvents.OnApplicationIdle += c => c.MoreIdleTimeNeeded = c.Count < 3;
        var idle = typeof(CStandardHostApplicationInterop).GetMethod("FireApplicationIdle", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(1, idle.Invoke(interop, new object[] { 2 }));
        Assert.Equal(0, idle.Invoke(interop, new object[] { 3 }));

        Member<CStandardHostApplicationInterop, Act<CStandardHostApplicationInterop>>("DeinitializeApplicationProxy")(ref interop);
        Member<CStandardHostApplicationInterop, Act<CStandardHostApplicationInterop>>("DisposeApplicationInterop")(ref interop);
        Assert.False(initialize(ref interop)); // the host's proxy is gone
    }

    [Fact]
    public void MainFrame_StartsDefaultCommandForVisibleOpenedDocument()
    {
        var app = new Application();
        var frame = new CStandardHostMainFrameInterop();
        Member<CStandardHostMainFrameInterop, CreateFrame>("CreateMainFrameInterop")(ref frame, null);
        Assert.IsType<Autodesk.Catalyst.UI.Controls.Support.Support>(app.MDIParent.ControlSupport);
        int started = 0;
        app.EventManager.DocumentEvents.OnDocumentEventStartDefaultCommand += c => started++;
        var doc = new Document(null);
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.END));
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.Before));
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.END) { Visible = false });
        Assert.Equal(1, started);
        Member<CStandardHostMainFrameInterop, Act<CStandardHostMainFrameInterop>>("DisposeMainFrameInterop")(ref frame);
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.END));
        Assert.Equal(1, started);
    }

    [Fact]
    public void StatusBar_CarriesTextAndProgressOfControlObjects()
    {
        var app = new Application();
        ((IPlugIn)new ControlsPlugIn()).OnActivate(app);
        var frame = new CStandardHostMainFrameInterop();
        Member<CStandardHostMainFrameInterop, CreateFrame>("CreateMainFrameInterop")(ref frame, null);
        var bar = new StandardHostSupportForStatusBarInterop();
        Member<StandardHostSupportForStatusBarInterop, CreateStatusBar>("CreateStatusBarInterop")(ref bar, null);
        var proxy = (StandardHostSupportForStatusBarProxy)app.MDIParent.ControlSupport.GetSupport(new StatusBar("S"));

        new StatusBar("S").Text = "Ready";
        Assert.Equal("Ready", proxy.Text);
        // (Visible and Current go through WPF's dispatcher, which Mono does not implement)
        var progress = new ProgressBar("P");
        progress.Cancelable = true;
        progress.Count = 40;
        proxy.ShowProgressBar(true);
        var gauge = proxy.GetStatusbarSource().Items.OfType<Autodesk.Windows.ToolBars.ProgressBarSource>().Single();
        Assert.Equal(40, gauge.MaximumValue);
        var events = (ProgressBarEvents)app.EventManager["Catalyst-Events-ProgressBar"];
        string seen = "";
        events.OnProgressBarCanceled += c => seen += "canceled ";
        events.OnProgressBarEnded += c => seen += "ended";
        gauge.PressCancelButton();
        Assert.Equal("canceled ended", seen);
        proxy.ShowProgressBar(false);
        Assert.Empty(proxy.GetStatusbarSource().Items.OfType<Autodesk.Windows.ToolBars.ProgressBarSource>());
    }

    class Info : Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation
    {
        public Info() : base("Modeller")
        {
            mProductNameInRegistry = "Modeller";
            mProductVersionInRegistry = "2013";
            mProductLine = "MOD";
            mProductReleaseVersion = "2013";
        }
    }

    [Fact]
    public void InfoCenter_ConnectorProfileAndHelpGoThroughHost()
    {
        new Info();
        var app = new Application();
        app.ServiceManager.RegisterService(new LicenseService(LicenseService.EnumUsageType.Unknown, "123-45678901"));
        var appInterop = new CStandardHostApplicationInterop();
        Member<CStandardHostApplicationInterop, CreateApp>("CreateApplicationInterop")(ref appInterop, null);
        Assert.True(Member<CStandardHostApplicationInterop, Call<CStandardHostApplicationInterop, bool>>("InitializeApplicationProxy")(ref appInterop));

        string url = Environment.GetEnvironmentVariable("INFOCENTER_SEARCH_URL");
        Environment.SetEnvironmentVariable("INFOCENTER_SEARCH_URL", null);
        var connector = new CommCtrConnector();
        Assert.Equal("http://localhost:8380/search/search", connector.SearchServiceUrl);
        Environment.SetEnvironmentVariable("INFOCENTER_SEARCH_URL", "http://127.0.0.1:9/search");
        Assert.Equal("http://127.0.0.1:9/search", new CommCtrConnector().SearchServiceUrl);
        Environment.SetEnvironmentVariable("INFOCENTER_SEARCH_URL", url);
        ProductProfile profile = connector.GetProductProfile();
        Assert.Equal("123-45678901", profile.SerialNumber);
        Assert.Equal("Modeller:MOD:2013", profile.ProductNameVersion);
        Assert.Equal(@"Software\Modeller\2013", connector.ProductRootKey);

        var proxy = new StandardHostInfoCenterProxy(null);
        proxy.InitializeInfoCenter(null);
        var items = ComponentManager.InfoCenterToolBar.Source.Items;
        Assert.Equal(new[] { 5, 8, 9, 10, 11 }, Enumerable.Range(0, items.Count).Where(i => items[i].IsVisible));
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            InfoCenterJournalHost.OnHelpClicked(this, new HelpEventArgs { IsChmFile = true, Topic = "GettingStarted.htm" });
            InfoCenterJournalHost.OnHelpClicked(this, new HelpEventArgs { Uri = "http://localhost/help" });
        }
        finally { Console.SetOut(console); }
        Assert.Equal("help GettingStarted.htm" + Environment.NewLine + "help http://localhost/help" + Environment.NewLine, output.ToString());
        proxy.Dispose();
        Member<CStandardHostApplicationInterop, Act<CStandardHostApplicationInterop>>("DisposeApplicationInterop")(ref appInterop);
    }

    [Fact]
    public void ChildFrame_TitleAndInPlaceEditOfItsDocument()
    {
        var app = new Application();
        var frame = new StandardHostChildFrameProxy(null);
        var doc = new Document(null) { DisplayName = "Part1", IsReadOnly = true, Dirty = true };
        var window = new Window { Document = doc };
        frame.SetWindow(window);
        Assert.Equal("Part1[Read-Only]*", frame.DisplayName);
        Assert.Equal(string.Empty, frame.FileName);
        Assert.Equal(new System.Drawing.Size(8, 6), frame.CreateImage(8, 6).Size);

        InPlaceEditEvents edits = app.EventManager.InPlaceEditEvents;
        edits.FireInPlaceEditChangeText(new InplaceEditChangeTextEventContext(app, new Document(null), "x"));
        edits.FireInPlaceEditChangeText(new InplaceEditChangeTextEventContext(app, doc, "12 mm"));
        edits.FireInPlaceEditShow(new InPlaceEditShowEventContext(app, doc));
        Assert.Equal(new[] { typeof(ChangeInplaceEditTextMessage), typeof(ShowInPlaceEditMessage) }, window.MessageQueue.Select(m => m.GetType()));
        frame.Dispose();
        edits.FireInPlaceEditShow(new InPlaceEditShowEventContext(app, doc));
        Assert.Equal(2, window.MessageQueue.Count);
    }

    [Fact]
    public void ChildFrame_WithNoWindowYet_IgnoresInPlaceEdits()
    {
        var app = new Application();
        var frame = new StandardHostChildFrameProxy(null);
        var doc = new Document(null);
        InPlaceEditEvents edits = app.EventManager.InPlaceEditEvents;
        edits.FireInPlaceEditShow(new InPlaceEditShowEventContext(app, doc));
        edits.FireInPlaceEditChangeText(new InplaceEditChangeTextEventContext(app, doc, "12 mm"));
        frame.Dispose();
    }

    [Fact]
    public void ChildFrameInterop_CountsMouseMovesWhilePerfMonActive()
    {
        var frame = new CStandardHostChildFrameInterop();
        var moved = Member<CStandardHostChildFrameInterop, Act<CStandardHostChildFrameInterop>>("IncrementMouseMoveCount");
        var ignored = Member<CStandardHostChildFrameInterop, Act<CStandardHostChildFrameInterop>>("ForwardChildFrameUpdate");
        var moves = Autodesk.Catalyst.Components.Framework.Metrics.NumberOfMouseMoves.Instance;
        var rate = Autodesk.Catalyst.Components.Framework.Metrics.RateOfMouseMovesIgnored.Instance;
        long before = moves.Value, ticks = rate.Ticks;
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive = false;
        moved(ref frame);
        ignored(ref frame);
        Assert.Equal(before, moves.Value);
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive = true;
        moved(ref frame);
        ignored(ref frame);
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive = false;
        Assert.Equal(before + 1, moves.Value);
        Assert.Equal(ticks + 1, rate.Ticks);
    }

    [Fact]
    public void MainFrameInterop_TitleSuffixFollowsLicenseUsage()
    {
        var app = new Application();
        var frame = new CStandardHostMainFrameInterop();
        var check = Member<CStandardHostMainFrameInterop, TitleSuffix>("CheckLicenseUsage");
        NativeValue* suffix = (NativeValue*)System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
        Assert.False(check(ref frame, suffix));
        app.ServiceManager.RegisterService(new LicenseService(LicenseService.EnumUsageType.Unknown, null));
        Assert.False(check(ref frame, suffix));
        app.ServiceManager.RegisterService(new LicenseService(LicenseService.EnumUsageType.Educational, null));
        // the suffix is loaded from the string table of the module's native half, which is not here
        Assert.Throws<DllNotFoundException>(() => { var f = new CStandardHostMainFrameInterop(); check(ref f, suffix); });
        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)suffix);
    }

    [Fact]
    public void MemoryGauge_FollowsHostApplication()
    {
        var gauge = new HwndProgressBarInterop();
        var isVisible = Member<HwndProgressBarInterop, Call<HwndProgressBarInterop, bool>>("IsProgressBarVisible");
        var setVisible = Member<HwndProgressBarInterop, Visible>("SetProgressBarVisible");
        setVisible(ref gauge, true);
        Assert.False(isVisible(ref gauge)); // no host application yet

        var appInterop = new CStandardHostApplicationInterop();
        Member<CStandardHostApplicationInterop, CreateApp>("CreateApplicationInterop")(ref appInterop, null);
        setVisible(ref gauge, true);
        Assert.True(isVisible(ref gauge));
        HwndProgressBarProxy proxy = NativeHostApplication().GetMemoryInspector().GetProgressBarProxy();
        MemoryInformation info;
        Member<HwndProgressBarInterop, Tooltip>("PushProgressTooltip")(ref gauge, &info);
        Assert.True(proxy.IsTooltipOpen);
        Member<HwndProgressBarInterop, Act<HwndProgressBarInterop>>("CloseProgressTooltip")(ref gauge);
        Assert.False(proxy.IsTooltipOpen);
        Member<CStandardHostApplicationInterop, Act<CStandardHostApplicationInterop>>("DisposeApplicationInterop")(ref appInterop);
        Assert.False(isVisible(ref gauge));
    }

    static StandardHostApplicationProxy NativeHostApplication()
    {
        Type host = typeof(StandardHostApplicationProxy).Assembly.GetType("NativeHost");
        return (StandardHostApplicationProxy)host.GetMethod("GetHostApplicationProxy", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
    }

    [Fact]
    public void ToolboxPanels_JoinMainFrameAndDockThroughNativeManager()
    {
        var app = new Application();
        var frame = new CStandardHostMainFrameInterop();
        Member<CStandardHostMainFrameInterop, CreateFrame>("CreateMainFrameInterop")(ref frame, null);
        var toolbox = new StandardHostSupportForToolboxPanelsInterop();
        Member<StandardHostSupportForToolboxPanelsInterop, CreateToolbox>("CreateToolboxInterop")(ref toolbox, null);
        var support = (Autodesk.Catalyst.UI.Controls.Support.Support)app.MDIParent.ControlSupport;
        Assert.IsType<StandardHostSupportForToolboxPanelsProxy>(support.SupportForToolboxPanels);
        support.SupportForToolboxPanels.Visible = true;
        // the last document closed: the panels' contents are redrawn
        app.EventManager.DocumentEvents.FireDocumentClosed(new DocumentEventContext(app, app, new Document(null), EventContextTiming.END));
        var panel = new Autodesk.Catalyst.UI.Controls.Utility.Panel { Dock = System.Windows.Forms.DockStyle.Left };
        // closing a panel hides it automatically in the native panel manager, which is not here
        Assert.Throws<DllNotFoundException>(() => ((StandardHostSupportForToolboxPanelsProxy)support.SupportForToolboxPanels).actualPanel_CloseButtonClick(panel, EventArgs.Empty));
        Member<StandardHostSupportForToolboxPanelsInterop, Act<StandardHostSupportForToolboxPanelsInterop>>("DisposeToolboxInterop")(ref toolbox);
        Member<CStandardHostMainFrameInterop, Act<CStandardHostMainFrameInterop>>("DisposeMainFrameInterop")(ref frame);
    }
}
