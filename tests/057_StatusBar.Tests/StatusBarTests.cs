using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.StatusBar;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls;
using Autodesk.Windows;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using StatusBarPlugIn = Autodesk.Catalyst.Freeway.UI.Controls.StatusBar.Plugin.PlugIn;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The status bar plug-in, from the modeller's start (../ModellerStart.cs), whose main frame holds the host's
// status bar: the breadcrumbs show the path of the single selected object, one button per level, and a
// crumb's button selects its level; the tray's buttons follow their commands' state.
// (WPF does not run under Mono: the start stops at the plug-in's user interface, in the tray's first WPF image.)
public class StatusBarTests
{
    class Host
    {
        public Application App;
        public FreewayDocument Doc;
        public StandardHostSupportForStatusBarProxy Bar;
        public StatusBarPlugIn PlugIn;

        public Host()
        {
            Assert.Throws<TypeLoadException>(() => ModellerStart.Run(typeof(StatusBarPlugIn).Assembly.Location));
            App = StatusBarPlugIn.Application;
            PlugIn = App.PlugIns.OfType<StatusBarPlugIn>().Single();
            Bar = (StandardHostSupportForStatusBarProxy)App.MDIParent.ControlSupport.SupportForStatusBar;
            App.CommandManager.Commands["FreewayFileNewCommand"].Execute();
            Doc = (FreewayDocument)App.ActiveDocument;
        }

        public ICommand Handler
        {
            get { return (ICommand)typeof(StatusBarPlugIn).GetField("mRibbonItemCommandHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PlugIn); }
        }

        public string[] Crumbs()
        {
            return Bar.GetStatusbarSource().Items.Skip(1).Where(i => !(i is RibbonSeparator)).Select(i => i.Text).ToArray();
        }

        public void Select(params object[] path)
        {
            // the select event carries the selection, as the framework's select fires it
            var selected = new PathedObject(path);
            Doc.SelectionSet.Add(selected);
            App.EventManager.SelectionEvents.FireSelect(new SelectionEventContext(App, Doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(selected)));
        }
    }

    [Fact]
    public void Breadcrumbs_ShowSelectedPath_CrumbSelectsItsLevel()
    {
        var host = new Host();

        var component = new FreewayComponent(host.Doc);
        var instance = new FreewayComponentInstance { FreewayDisplayName = "Part1:1" };
        var body = new FreewayBody(component.Bodies) { BodyType = FreewayBodyType.Body, FreewayName = "Body1" };
        var face = new FreewayFace(null) { FreewayName = "Face3" };
        host.Select(instance, component, body, face);
        Assert.Equal(new[] { "Part1:1", "Body1", "Face3" }, host.Crumbs());

        // the body's crumb selects the body (with its path) in place of nothing else: two selected, no crumbs
        var bodyCrumb = host.Bar.GetStatusbarSource().Items.OfType<RibbonButton>().Single(b => b.Text == "Body1");
        Assert.True(host.Handler.CanExecute(bodyCrumb));
        host.Handler.Execute(bodyCrumb);
        Assert.Contains(host.Doc.SelectionSet, p => p.Object == body && p.Length == 3);
        host.App.EventManager.SelectionEvents.FireSelect(new SelectionEventContext(host.App, host.Doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(host.Doc.SelectionSet.Last())));
        Assert.Empty(host.Crumbs());

        var unselected = host.Doc.SelectionSet.Last();
        host.Doc.SelectionSet.Clear();
        host.App.EventManager.SelectionEvents.FireUnSelect(new SelectionEventContext(host.App, host.Doc, new Autodesk.Catalyst.Components.Framework.Selections.Selection(unselected)));
        Assert.Equal(new[] { "No selection" }, host.Crumbs());
    }

    [Fact]
    public void TheTraysSevenToggleCommands_AreTheStarts()
    {
        var host = new Host();
        Assert.Subset(new System.Collections.Generic.HashSet<string>(host.App.CommandManager.Commands.Keys), new System.Collections.Generic.HashSet<string>
        {
            Names.Commands.ToggleSketchGeomConstraintVisibleCommand, Names.Commands.ToggleCurvatureCombCommand, Names.Commands.ToggleAliasEditEdgeSymmetryCommand,
            Names.Commands.ToggleAliasEditEdgeLockModeCommand, Names.Commands.ToggleDimensionVisibleCommand, Names.Commands.ToggleSketchGridCommand, Names.Commands.ToggleSnappingCommand,
        });
    }

    class ToggleCommand : Command
    {
        public ToggleCommand(Application app) : base(app) { }
        public override string UniqueIdentifier { get { return "ToggleSnappingCommand"; } }
        public int Runs;
        public bool On = true;
        public override bool Enabled { get { return On; } }
        protected override void OnExecute() { Runs++; }
    }

    [Fact]
    public void TrayButtons_FollowTheirCommands_ClicksRunCommandOrAction()
    {
        var host = new Host();
        var command = new ToggleCommand(host.App);
        var ribbonButton = new RibbonToggleButton { CommandHandler = host.Handler, CommandParameter = command, IsEnabled = true };
        IRibbonControlButton button = new StatusBarButton();
        button.UnderlyingControls.Add(ribbonButton);

        // the command drives the status bar button, which shows on the ribbon button
        button.Pressed = true;
        Assert.True(ribbonButton.IsChecked && ribbonButton.IsActive);
        Assert.True(button.Pressed);
        button.Enabled = false;
        Assert.False(ribbonButton.IsEnabled);

        // a click runs the command while it is enabled
        host.Handler.Execute(ribbonButton);
        Assert.Equal(1, command.Runs);
        command.On = false;
        Assert.False(host.Handler.CanExecute(ribbonButton));
        Assert.False(host.Handler.CanExecute(new RibbonButton()));

        // the selector button's action shows and hides the document selector (056)
        FreewaySheet2D.Disabled = true;
        var window = new ModelWindow();
        window.Resize(new System.Drawing.Size(800, 600));
        host.Doc.DefaultWindow = window;
        window.ModelDocument = host.Doc;
        var selector = new DocSelector(host.App);
        var selectorButton = new RibbonButton { CommandParameter = new LaunchDocSelectorAction(selector) };
        Assert.True(host.Handler.CanExecute(selectorButton));
        host.Handler.Execute(selectorButton);
        Assert.True(selector.IsShowing());
        host.Handler.Execute(selectorButton);
        Assert.False(selector.IsShowing());
    }
}
