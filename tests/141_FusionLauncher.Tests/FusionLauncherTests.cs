using System;
using System.Diagnostics;
using System.IO;
using Autodesk.Catalyst.Components.RemotingSupport;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

// The launcher is started as the shell starts it, with its own command line, in a home of its own
// (its language setting, settings folder and the launcher port record are looked up there).
public class FusionLauncherTests
{
    static Process Launch(string home, params string[] args)
    {
        var start = new ProcessStartInfo("mono", "\"" + typeof(FusionLauncher.FusionLauncher).Assembly.Location + "\" " + string.Join(" ", args))
        {
            UseShellExecute = false,
            RedirectStandardError = true,
            RedirectStandardOutput = true,
        };
        start.EnvironmentVariables["HOME"] = home;
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
        start.EnvironmentVariables["MONO_IOMAP"] = "all"; // the launcher builds its settings folder with a backslash
        Process process = Process.Start(start);
        process.WaitForExit(60000);
        return process;
    }

    static string NewHome()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    }

    [Fact]
    public void NoFile_ReturnsMinusOne()
    {
        using (Process launcher = Launch(NewHome()))
            Assert.Equal(255, launcher.ExitCode); // -1 as a process exit code
    }

    [Fact]
    public void File_IsHandedToTheRunningModeller()
    {
        // The modeller's application past its start: the port it opened for launchers (100's
        // OpenThisPort) recorded in its settings folder, as the framework does when it runs it.
        var information = new ModellerInformation();
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.Instance = information;
        var application = new ModellerApplication();
        GC.SuppressFinalize(application);
        IntPtr frame = application.MDIParent.Window.Handle; // the main window lives on this thread
        int port = Process.GetCurrentProcess().Id;
        Assert.True(application.OpenThisPort(port));
        string home = NewHome();
        BaseRemoteConnector.RecordOpenedPort(Path.Combine(home, ".config", "Autodesk", information.InternalName, "en-US"), port);
        string file = Path.Combine(home, "part.sat");

        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            using (Process launcher = Launch(home, file))
                Assert.Equal(port & 255, launcher.ExitCode); // the modeller's process id
            var watch = Stopwatch.StartNew();
            while (application.LaunchInfo.Count > 0 && watch.ElapsedMilliseconds < 10000)
                System.Windows.Forms.Application.DoEvents();
        }
        finally
        {
            Console.SetOut(console);
            File.Delete(Path.Combine(Path.GetTempPath(), "localhost_" + port));
            application.MDIParent.Window.Dispose();
        }
        Assert.Equal("open " + file, output.ToString().Trim());
        Assert.Equal(file, application.CommandLineManager.Parser.Arguments[0]);
    }

    [Fact]
    public void File_WithNoRunningModeller_LaunchesANewOne()
    {
        // No application has recorded a launcher port, so the launcher starts a new modeller beside
        // it, which is absent: it stops at Process.Start.
        string home = NewHome();
        using (Process launcher = Launch(home, Path.Combine(home, "part.sat")))
        {
            Assert.NotEqual(0, launcher.ExitCode);
            Assert.Contains("FusionRemoteConnector.LaunchNewInstance", launcher.StandardError.ReadToEnd());
        }
    }
}
