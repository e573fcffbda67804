using System;
using System.IO;
using Xunit;

// The modeller's start, as its program runs it: the framework initializes 100's application (its
// services), then the host checks the product's time-out date that 100's application service gives.
// Past the date the application does not start, so the jobs behind the check (menus, plug-ins,
// launcher port, command line, commands) are not reached, nor do the modeller's plug-ins start on the
// framework's plain host.
public class ModellerStartTests
{
    [Fact]
    public void Start_StopsAtTheTimeOutDate()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        int result;
        try
        {
            result = ModellerHost.Program.Main(new[] { "--", "FreewayFileNewCommand" });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(3, result);
        Assert.Equal(string.Format("JalbeMex Fusion 2013: timed out on 2013-04-01 (today is {0:yyyy-MM-dd}); the application does not start.", DateTime.Today),
            output.ToString().Trim());
    }

    [Fact]
    public void ClosingTheMainWindow_DeactivatesThePlugIns_SoTheDisplaySettingsAreSavedForTheNextStart()
    {
        string home = Path.Combine(Path.GetTempPath(), "modeller-close-" + Guid.NewGuid().ToString("N"));
        string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        try
        {
            var application = ModellerStart.Run();
            string display = Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier;
            application.Settings[display]["RenderingQuality"] = 0.5f;
            application.MDIParent.Window.Show();
            application.MDIParent.Window.Close();

            // 005 was deactivated (its resolve threads stopped) and wrote its settings, which the next start reads
            Assert.Null(Autodesk.Catalyst.Components.Display.PlugIn.PlugIn.Instance);
            Assert.Equal(0.5f, Autodesk.Catalyst.Components.Core.Utility.Settings.DeserializeUserSettings<Autodesk.Catalyst.Components.Display.PlugIn.Settings>(display).RenderingQuality);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
        }
    }

    [Fact]
    public void PlugInHost_DeclinesTheModellersPlugIns_NamingTheModellersStart()
    {
        // the framework's plain host has no time-out check: the modeller's plug-ins do not start there
        string plugIn = typeof(Autodesk.Catalyst.Freeway.UI.ApplicationCommands.ApplicationCommandsPlugIn).Assembly.Location;
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        int result;
        try
        {
            result = PlugInHost.Program.Main(new[] { plugIn, "--", "FreewayFileNewCommand" });
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(1, result);
        Assert.Contains(plugIn + ": a plug-in of the modeller, started by the modeller's start (stubs/ModellerHost: ModellerHost.exe " + plugIn + "), behind its time-out; not loaded here", output.ToString());
        Assert.Contains("command FreewayFileNewCommand not found", output.ToString());
    }
}
