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
