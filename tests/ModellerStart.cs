using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

// The modeller's start stops at its time-out date (100), so tests of the modeller's plug-ins begin behind
// it, as tests/100 does: the modeller's application is made and initialized as its program does, then the
// host's main frame support with its status bar is made as the start makes it, and the framework runs it with
// the start's own plug-ins folder (the test's, which holds the start's program with its plug-ins and the part
// tested) and the given assemblies, as the start's command line names them (plug-ins activated, their
// factories, commands and user interface, translators listed).
static class ModellerStart
{
    public static ModellerApplication Run(params string[] assemblies)
    {
        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.Instance = new ModellerInformation();
        var application = new ModellerApplication();
        GC.SuppressFinalize(application);
        application.CommandLineManager.ReInitializeWithNewCommandLine(new[] { "Fusion.exe" });
        application.Initialize();
        ModellerHost.Program.CreateMainFrame(application);
        application.Run(Configuration.PlatformSpecificPluginLocation, assemblies.Select(f => new FileInfo(f)));
        // No launcher reaches a test: the launcher port the start opened is closed again (its listener would keep
        // the test process from ending).
        foreach (var channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels.OfType<System.Runtime.Remoting.Channels.Ipc.IpcServerChannel>().ToArray())
        {
            channel.StopListening(null);
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }
        // The program starts once a process, a test process more than once: the launcher service the start
        // published goes with its port (Mono keeps it by its name, and a second start could publish none and
        // would hold every other port), so the next start here opens its port as the program's start does.
        var remoting = typeof(System.Runtime.Remoting.RemotingServices);
        object service = remoting.GetMethod("GetIdentityForUri", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { "FusionRemoting" });
        if (service != null)
            remoting.GetMethod("DisposeIdentity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new[] { service });
        return application;
    }
}
