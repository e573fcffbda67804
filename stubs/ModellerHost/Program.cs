// Stand-in for the modeller's program, whose exe is absent: it does what the exe and its native host
// did around the modeller's application (part 100). It makes the product information (the splash
// screen's), creates the application, lets the framework initialize it, checks the product's time-out
// date as the host did, makes the host's main frame support with its status bar (063) and records the start-up
// time once the application is ready, then lets the
// framework run it (plug-ins from the plug-ins folder and those
// named here, application menu, quick access toolbar, post-initialize, a launcher port, the welcome
// screen, the command line) and runs a command by name, printing what it reports. Without a command
// the main window runs until it is closed, as the program does.
//   ModellerHost.exe [<plugin.dll>...] [<file>] [/<option>[:<value>]...] [-- <command> [args...]]
// The file and options are the modeller's own command line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

namespace ModellerHost
{
    public static class Program
    {
        /// <summary>The product's time-out: the date from which it no longer runs, or null when its
        /// application service uses no time-out licensing.</summary>
        public static DateTime? TimeoutDate(ApplicationService service)
        {
            int[] date = service.UsesTimeoutLicensing ? service.TimeoutDate : null;
            return date == null ? (DateTime?)null : new DateTime(date[0], date[1], date[2]);
        }

        /// <summary>What the native host's main frame and status bar made (063): the main frame's control support,
        /// holding the status bar's and its progress bar's. The main frame's own proxy is not made: it calls into
        /// the native host (the frame's title, window and toolbox panels), which is lost. The host records how long
        /// the application took to start once it is ready (the application startup time command shows it).</summary>
        public static unsafe void CreateMainFrame(Application application)
        {
            StandardHostSupportForStatusBarProxy statusBar = new StandardHostSupportForStatusBarProxy(null);
            application.MDIParent.ControlSupport = new Autodesk.Catalyst.UI.Controls.Support.Support { SupportForStatusBar = statusBar, SupportForProgressBar = statusBar.GetProgressBarProxy() };
            application.ApplicationEvents.OnApplicationEventReady += context =>
                Autodesk.Catalyst.UI.Common.Model.MDIHost.StartupTimeSpan = DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            int split = Array.IndexOf(args, "--");
            string[] before = split < 0 ? args : args.Take(split).ToArray();
            string[] command = split < 0 ? new string[0] : args.Skip(split + 1).ToArray();
            string[] plugIns = before.Where(a => a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)).ToArray();
            string[] commandLine = before.Where(a => !a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)).ToArray();

            // A plug-in's own dependencies sit beside it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name + ".dll";
                string found = plugIns.Select(a => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(a)), name)).FirstOrDefault(File.Exists);
                return found == null ? null : Assembly.LoadFrom(found);
            };

            ApplicationInformation.Instance = new ModellerInformation();
            ModellerApplication application = new ModellerApplication();
            application.CommandLineManager.ReInitializeWithNewCommandLine(new[] { Environment.GetCommandLineArgs()[0] }.Concat(commandLine).ToArray());
            application.Initialize();

            DateTime? timeout = TimeoutDate(application.ServiceManager.ApplicationService);
            if (timeout.HasValue && DateTime.Today >= timeout.Value)
            {
                Console.WriteLine("{0}: timed out on {1:yyyy-MM-dd} (today is {2:yyyy-MM-dd}); the application does not start.",
                    ApplicationInformation.Instance.Name, timeout.Value, DateTime.Today);
                return 3;
            }
            Console.WriteLine("{0}: {1}", ApplicationInformation.Instance.Name,
                timeout.HasValue ? string.Format("runs until {0:yyyy-MM-dd}", timeout.Value) : "no time-out");

            CreateMainFrame(application);

            application.Run(Configuration.PlatformSpecificPluginLocation, plugIns.Select(p => new FileInfo(Path.GetFullPath(p))));
            Console.WriteLine("{0} plug-in(s), {1} command(s): {2}", application.PlugIns.Count,
                application.CommandManager.Commands.Count, string.Join(", ", application.CommandManager.Commands.Keys));

            int result = 0;
            if (command.Length == 0)
            {
                System.Windows.Forms.Application.Run(application.MDIParent.Window);
            }
            else
            {
                Command found;
                if (!application.CommandManager.Commands.TryGetValue(command[0], out found))
                {
                    Console.WriteLine("command {0} not found", command[0]);
                    result = 1;
                }
                else
                {
                    try
                    {
                        found.Execute(command.Length > 1 ? command.Skip(1).ToArray() : null);
                        Console.WriteLine("command {0}: done", command[0]);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("command {0} failed: {1}", command[0], e);
                        result = 1;
                    }
                }
            }
            // Closing the main window closed the application (its close event, its plug-ins deactivated); without it, it closes here.
            if (command.Length > 0)
                application.Close();
            return result;
        }
    }
}
