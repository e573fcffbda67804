using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    public void File_IsHandedToTheRunningModeller_WhichOpensIt()
    {
        // The modeller's start stops at its time-out date, so the test begins behind it: the application
        // made, initialized and run by the framework with the start's own plug-ins folder (the test's: the
        // plug-ins its application menu names commands of, 048 and 051, and the granite translator, 046); the
        // port it opened for launchers (100's OpenThisPort) is recorded in the launcher's settings folder.
        var information = new ModellerInformation();
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.Instance = information;
        var application = new ModellerApplication();
        GC.SuppressFinalize(application);
        application.CommandLineManager.ReInitializeWithNewCommandLine(new[] { "Fusion.exe" });
        application.Initialize();
        IntPtr frame = application.MDIParent.Window.Handle; // the main window lives on this thread
        application.Run(Autodesk.Catalyst.Components.Core.Utility.Configuration.PlatformSpecificPluginLocation, new FileInfo[0]);
        // the port the start opened (the first of 100's ports no other process holds)
        var channel = System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels.OfType<System.Runtime.Remoting.Channels.Ipc.IpcServerChannel>().Single();
        int port = int.Parse(channel.GetChannelUri().Substring("ipc://localhost_".Length));
        string home = NewHome();
        BaseRemoteConnector.RecordOpenedPort(Path.Combine(home, ".config", "Autodesk", information.InternalName, "en-US"), port);
        string file = Path.Combine(home, "part.g");
        File.WriteAllText(file, "part");

        try
        {
            using (Process launcher = Launch(home, file))
                Assert.Equal(Process.GetCurrentProcess().Id & 255, launcher.ExitCode); // the modeller's process id
            var watch = Stopwatch.StartNew();
            while (application.LaunchInfo.Count > 0 && watch.ElapsedMilliseconds < 10000)
                System.Windows.Forms.Application.DoEvents();
        }
        finally
        {
            channel.StopListening(null);
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
            File.Delete(Path.Combine(Path.GetTempPath(), "localhost_" + port));
            application.MDIParent.Window.Dispose();
        }
        Assert.Equal(file, application.CommandLineManager.Parser.Arguments[0]);
        // the main window handed the file to 100's command-line processing, which opened it with its
        // translator into a new document and came to its end
        Assert.Single(application.Documents);
        Assert.False(application.CommandLineManager.ProcessingCommandLine);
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
