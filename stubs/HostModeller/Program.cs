// Stand-in for the host modeller program: does the host's part for add-ins. It loads an add-in
// assembly, creates each add-in server class in it, activates it with a site on the host application,
// presses the buttons of the commands named on the command line and prints what happened.
// Usage: HostModeller <add-in assembly> [<command name> ...]
using System;
using System.Collections.Generic;
using System.Reflection;
using Inventor;

namespace HostModeller
{
    public static class Host
    {
        public static List<ApplicationAddInServer> LoadAddIn(Application application, string assemblyPath)
        {
            List<ApplicationAddInServer> servers = new List<ApplicationAddInServer>();
            foreach (Type type in Assembly.LoadFrom(assemblyPath).GetExportedTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(ApplicationAddInServer).IsAssignableFrom(type))
                {
                    ApplicationAddInServer server = (ApplicationAddInServer)Activator.CreateInstance(type);
                    server.Activate(new ApplicationAddInSite(application), true);
                    servers.Add(server);
                }
            }
            return servers;
        }

        // A command is found by its internal or its display name.
        public static void RunCommand(Application application, string name)
        {
            foreach (ButtonDefinition definition in application.CommandManager.ControlDefinitions)
            {
                if (definition.InternalName == name || definition.DisplayName == name)
                {
                    definition.Execute();
                    return;
                }
            }
            throw new ArgumentException("No command named " + name);
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: HostModeller <add-in assembly> [<command name> ...]");
                return 2;
            }
            Application application = new Application();
            Console.WriteLine("host {0}", application.SoftwareVersion.DisplayVersion);
            foreach (ApplicationAddInServer server in LoadAddIn(application, args[0]))
            {
                Console.WriteLine("activated {0}", server.GetType().FullName);
            }
            for (int i = 1; i < args.Length; i++)
            {
                RunCommand(application, args[i]);
                Console.WriteLine("ran {0}", args[i]);
            }
            return 0;
        }
    }
}
