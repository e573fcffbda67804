using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Command = Autodesk.Catalyst.Components.Framework.Objects.Command;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the display plug-in (the model window's view) and the test-command plug-in (activate, commands, UI); each command then runs by name on the
// start's new document. Message boxes the commands show are read and closed by a timer, as a user would.
public class TestCommandsTests
{
    static Application Start()
    {
        ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(TestCommandPlugIn).Assembly.Location);
        return Application.ApplicationInstance;
    }

    static FreewayDocument ModelDocument(Application app)
    {
        return (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
    }

    // Runs the action while a timer reads and closes each message box it shows; returns their texts.
    static List<string> Messages(Action action)
    {
        var texts = new List<string>();
        var timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
            {
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); }
        return texts;
    }

    [Fact]
    public void TestCommands_RunByName_OnAModelDocument_StartTheirPicksOrReport()
    {
        Application app = Start();
        Assert.Equal(13, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(TestCommandPlugIn).Assembly));
        FreewayDocument document = ModelDocument(app);
        SelectionEvents selection = app.EventManager.SelectionEvents;

        // tag, feature and faceting debugging: the interactor takes face (or edge) picks
        foreach (string name in new[] { Names.Commands.TagDebugCommand, Names.Commands.FreewayEntityCheckDebugCommand,
                                        Names.Commands.FeatureDebugCommand, Names.Commands.IncrementalFacetingTestCommand })
        {
            app.CommandManager.Commands[name].Execute();
            Assert.Same(FaceSelectionMode.Instance, selection.SelectionMode);
            selection.PopSelectionMode();
        }
        // the faceting test's prompt is in the host's status bar
        Assert.Equal("Select Face of body for which affected faces will be highlighted", app.MDIParent.ControlSupport.SupportForStatusBar.Text);
        app.CommandManager.Commands[Names.Commands.EdgeTagDebugCommand].Execute();
        Assert.Same(EdgeSelectionMode.Instance, selection.SelectionMode);
        selection.PopSelectionMode();

        // selection-state commands: their interactor runs in the document with its states
        foreach (string name in new[] { Names.Commands.SelectionManagerTestCommand, Names.Commands.ReportEntitySelectionPointCommand,
                                        Names.Commands.SelectObjectByPointCommand, Names.Commands.BodyChecksumCommand })
        {
            app.CommandManager.Commands[name].Execute();
            var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(document.Interactors.ActiveInteractor);
            Assert.Same(app.CommandManager.Commands[name], interactor.Command);
            Assert.Contains(interactor.CommandStates, s => s.IsActive);
        }

        // body checksum: a picked component instance's bodies are asked of the kernel (stand-in: no checksum, one-sided)
        var checksum = (FreewayCmdInteractor)document.Interactors.ActiveInteractor;
        var part = new FreewayComponent(document);
        var body = new FreewayBody(part.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType(1, 1)) };
        part.Bodies.Add(body);
        var instance = new FreewayComponentInstance { Child = part };
        List<string> shown = Messages(() => ((SelectionCommandState)checksum.CommandStates[0]).Select(new PathedObject(instance), null));
        Assert.Equal(new[] { "\n\n Sided:1\n" }, shown);
        checksum.CancelAndEndCommand();

        // garbage collection and start-up time report in a message box (the start-up time the start recorded: not zero)
        Assert.Equal(new[] { "memory garbage collection forced!" }, Messages(() => app.CommandManager.Commands[Names.Commands.MemoryGarbageCollectionCommand].Execute()));
        Assert.Matches("^Total Milliseconds : [1-9]", Messages(() => app.CommandManager.Commands[Names.Commands.ApplicationStartupTimeCommand].Execute()).Single());

        // memory dump: the first run starts the report, the second stops it and, with no spreadsheet program, names the text report
        app.CommandManager.Commands[Names.Commands.MemoryDumpCommand].Execute();
        Assert.True(MemoryDumpUtil.MemoryMonitoringStarted());
        shown = Messages(() => app.CommandManager.Commands[Names.Commands.MemoryDumpCommand].Execute());
        Assert.False(MemoryDumpUtil.MemoryMonitoringStarted());
        Assert.Equal(new[] { "See report in " + MemoryDumpUtil.TextFileName() }, shown);
        Assert.Equal(3, File.ReadAllLines(MemoryDumpUtil.TextFileName()).Length);
    }

    [Fact]
    public void Crash_PickInItsSelection_CrashesThroughANullPointer()
    {
        Application app = Start();
        FreewayDocument document = ModelDocument(app);
        Command crash = app.CommandManager.Commands[Names.Commands.CrashFreewayCommand];
        crash.Execute();
        var interactor = (FreewayCmdInteractor)crash.GetType().GetField("mInteractor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(crash);
        var state = (SelectionCommandState)interactor.CommandStates.Single();
        Assert.True(state.IsActive);
        Assert.Throws<NullReferenceException>(() => state.Select(new PathedObject(document.RootComponent), null));
    }

    [Fact]
    public void DebugBuild_CreateUI_AddsTheTestRibbonPageWithTheCommandsAsHandlers()
    {
        Configuration.BuildType = Configuration.BuildTypeEnum.Debug;
        try
        {
            Application app = Start();
            RibbonPage page = Autodesk.Catalyst.Components.Framework.Objects.ApplicationControls.get_ControlManager(app).Ribbon.Pages.Cast<RibbonPage>().Single(p => p.UniqueIdentifier == "FreewayRibbon");
            Assert.Equal(new[] { "FreewayRibbonEdit", "FreewayRibbonDebug", "FreewayRibbonDebug", "FreewayRibbonAutomation" },
                page.Groups.Cast<RibbonPageGroup>().Select(g => g.UniqueIdentifier));
            RibbonControlButton crash = page.Groups.Cast<RibbonPageGroup>().SelectMany(g => g.Controls.Cast<RibbonControl>()).OfType<RibbonControlButton>().First(b => b.Text == "Crash");
            Assert.Same(app.CommandManager.Commands[Names.Commands.CrashFreewayCommand], crash.Handler);
        }
        finally { Configuration.BuildType = Configuration.BuildTypeEnum.BuildType_Public; }
    }
}
