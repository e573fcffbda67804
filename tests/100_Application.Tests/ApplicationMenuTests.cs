using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

// The modeller's start stops at its time-out date, so the test begins behind it: the application is made
// and initialized as the program does, then the framework runs it with the plug-ins the application menu
// names commands of: the application commands (048), the common controls (051) and publish (120). The
// commands of the framework itself and of the modeller's lost file-command plug-in (open, save, close all,
// welcome screen, community help) stand in under their names.
public class ApplicationMenuTests
{
    class NamedCommand : Command
    {
        private readonly string mName;
        public NamedCommand(Application application, string name) : base(application) { mName = name; }
        public override string UniqueIdentifier { get { return mName; } }
        protected override void OnExecute() { }
    }

    [Fact]
    public void Run_BuildsTheApplicationMenuWithThePlugInsCommands()
    {
        ApplicationInformation.Instance = new ModellerInformation();
        var application = new ModellerApplication();
        application.CommandLineManager.ReInitializeWithNewCommandLine(new[] { "Fusion.exe" });
        application.Initialize();
        foreach (string name in typeof(Autodesk.Catalyst.Components.Interfaces.Names.Commands).GetFields().Select(f => (string)f.GetValue(null))
            .Concat(new[] { "FreewayFileOpenCommand", "FreewayFileSaveCommand", "FreewayFileCloseAllCommand", "FreewayWelcomeScreenCommand", "CommandWLFusCommunityHelp" }))
            application.CommandManager.Commands.Add(new NamedCommand(application, name));
        string none = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "app100-" + Guid.NewGuid().ToString("N"))).FullName;
        application.Run(new DirectoryInfo(none), new[] { typeof(ApplicationCommandsPlugIn), typeof(Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin.CommonControlsPlugIn),
            typeof(Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource.ImageOptionPanel) }.Select(t => new FileInfo(t.Assembly.Location)));

        ApplicationMenu menu = application.ApplicationMenu;
        Assert.IsType<FileNewCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.New)).Handler);
        Assert.IsType<FileSaveAsCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.SaveAs)).Handler);
        Assert.IsType<FileRecoverCommand>(((ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-Recover")).Handler);
        // 120 puts its Image item under the Publish entry the menu made
        var publish = (ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-Publish");
        Assert.Same(application.CommandManager.Commands["Autodesk.Catalyst.Freeway.UI.PublishCommands.PublishImageCommand"], ((ApplicationMenuItem)publish.Items.Single()).Handler);
        // the application's control context, which the help entries (and 051's language menu) are made in
        Assert.Equal("Autodesk.Catalyst.Freeway.Components.Application", application.ApplicationContext.UniqueIdentifier);
        Assert.Equal("ID_About", application.ControlManager.HelpButtons.Cast<RibbonControl>().Last().UniqueIdentifier);
    }
}
