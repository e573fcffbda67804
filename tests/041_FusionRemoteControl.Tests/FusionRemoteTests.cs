using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FusionRemoteControl;
using Xunit;

// The running modeller's side is set up as its application does (an IPC server channel and the
// well-known "FusionRemoting" object); the launcher's side connects over an IPC client channel.
// Mono serves IPC channels over Unix sockets in the temp folder.
public class FusionRemoteTests
{
    // Keeps the command line a launch hands over.
    class LaunchedCommandLine : CommandLineManager
    {
        public string[] Args;
        public LaunchedCommandLine() : base(new[] { "Fusion.exe" }) { }
        public override void ReInitializeWithNewCommandLine(string[] args) { Args = args; base.ReInitializeWithNewCommandLine(args); }
    }

    class App : Application
    {
        public readonly LaunchedCommandLine Line = new LaunchedCommandLine();
        public App() { CommandLineManager = Line; }
    }

    static void Pump(Application app)
    {
        var watch = Stopwatch.StartNew();
        while (app.LaunchInfo.Count > 0 && watch.ElapsedMilliseconds < 10000)
            System.Windows.Forms.Application.DoEvents();
    }

    [Fact]
    public void OpenFile_OverIpc_ReachesRunningInstance()
    {
        var app = new App();
        IntPtr frame = app.MDIParent.Window.Handle; // the main window lives on this thread
        FusionRemoteObject.mApplication = app;
        string port = "localhost_" + Process.GetCurrentProcess().Id;
        var server = new IpcServerChannel(port);
        ChannelServices.RegisterChannel(server, false);
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(FusionRemoteObject), "FusionRemoting", WellKnownObjectMode.SingleCall);
        var client = new IpcClientChannel(new Hashtable { { "name", "launcher" } }, null);
        ChannelServices.RegisterChannel(client, false);
        var handed = new System.Collections.Generic.List<string>();
        app.ApplicationEvents.OnApplicationEventProcessCommandLine += context => handed.Add(context.CommandLineArgs);
        try
        {
            var remote = (FusionRemoteObject)RemotingServices.Connect(typeof(FusionRemoteObject), "ipc://" + port + "/FusionRemoting");
            Assert.True(RemotingServices.IsTransparentProxy(remote));
            int pid = -1;
            Assert.True(remote.OpenFileWithArgs(new[] { "part.ipt", "/extapp=Inventor" }, ref pid));
            Assert.Equal(Process.GetCurrentProcess().Id, pid);
            Assert.Equal(new[] { "Fusion.exe", "part.ipt", "/extapp=Inventor" }, app.Line.Args);
            Assert.Equal("Fusion.exe", app.CommandLineManager.Parser.ApplicationName);
            Pump(app); // the window takes the launch before the next one comes (the extapp entry used the next cookie)
            Assert.True(remote.OpenFileFromInventor("asm.iam"));
            Pump(app);
        }
        finally
        {
            ChannelServices.UnregisterChannel(client);
            server.StopListening(null);
            ChannelServices.UnregisterChannel(server);
            File.Delete(Path.Combine(Path.GetTempPath(), port));
            app.MDIParent.Window.Dispose();
        }
        // the main window hands each launch to the application's command-line processing
        Assert.Equal(new[] { "part.ipt", "/extapp=Inventor", "asm.iam" }, handed);
    }

    [Fact]
    public void OpenFileWithArgs_ExtAppThenAnOpenBeforeTheWindowTakesThem_EachLaunchReachesTheWindow()
    {
        var app = new App();
        IntPtr frame = app.MDIParent.Window.Handle; // the main window lives on this thread
        FusionRemoteObject.mApplication = app;
        var handed = new System.Collections.Generic.List<string>();
        app.ApplicationEvents.OnApplicationEventProcessCommandLine += context => handed.Add(context.CommandLineArgs);
        try
        {
            var remote = new FusionRemoteObject();
            int pid = -1;
            Assert.True(remote.OpenFileWithArgs(new[] { "part.ipt", "/extapp=Inventor" }, ref pid));
            Assert.True(remote.OpenFile("asm.iam"));
            Pump(app);
        }
        finally
        {
            app.MDIParent.Window.Dispose();
        }
        Assert.Equal(new[] { "part.ipt", "/extapp=Inventor", "asm.iam" }, handed);
    }
}
