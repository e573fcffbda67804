using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using Xunit;

// The part's plug-in, which the modeller's start loads behind its time-out check (../ModellerStart.cs), registers
// its five commands; the web-link commands hand their page to the help viewer (MONO_HELP_VIEWER points at a local
// recorder, so no page is opened).
public class CommonCommandsTests
{
    [Fact]
    public void WebLinkCommand_HandsItsPageToTheHelpViewer()
    {
        Application app = ModellerStart.Run();
        Assert.Subset(new HashSet<string>(app.CommandManager.Commands.Keys),
            new HashSet<string> { "CommandSetLocale", "CommandResetLocale", "CommandWLFusOnLabs", "CommandWLInvFus", "CommandWLFusCommunityHelp" });

        string record = Path.GetTempFileName();
        string viewer = Path.Combine(Path.GetTempPath(), "051-help-viewer.sh");
        File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s' \"$*\" > " + record + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

        app.CommandManager.Commands["CommandWLFusOnLabs"].Execute();
        for (int i = 0; i < 50 && new FileInfo(record).Length == 0; i++)
            System.Threading.Thread.Sleep(100);
        Assert.Equal("http://labs.example/technologies/fusion/", File.ReadAllText(record));

        // community help: the application's help, which the application names from its folder: the page is there
        File.WriteAllText(record, "");
        app.CommandManager.Commands["CommandWLFusCommunityHelp"].Execute();
        for (int i = 0; i < 50 && new FileInfo(record).Length == 0; i++)
            System.Threading.Thread.Sleep(100);
        Assert.Equal(app.HelpNamespace, File.ReadAllText(record));
        Assert.True(File.Exists(app.HelpNamespace));
    }
}
