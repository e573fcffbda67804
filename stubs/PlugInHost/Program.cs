// Stand-in for the modelling framework's plug-in host: loads the named plug-in assemblies, creates
// each IPlugIn class, activates it with the stand-in application, registers the type factories it
// hands over, lets it create its commands, then runs a command by name and prints the outcome.
// The host's renderer plug-in (HostRendererPlugIn) is in place before the others.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace PlugInHost
{
    public static class Program
    {
        // A type whose fields need an assembly this runtime lacks (WPF under Mono) cannot be
        // loaded; it is not the plug-in class.
        private static bool IsPlugInClass(Type type)
        {
            try
            {
                return typeof(IPlugIn).IsAssignableFrom(type) && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        public static int Main(string[] args)
        {
            int split = Array.IndexOf(args, "--");
            string[] assemblies = split < 0 ? args : args.Take(split).ToArray();
            string[] command = split < 0 ? new string[0] : args.Skip(split + 1).ToArray();
            if (assemblies.Length == 0)
            {
                Console.Error.WriteLine("usage: PlugInHost.exe <plugin.dll>... [-- <command> [args...]]");
                return 2;
            }

            // A plug-in's own dependencies (e.g. the resource reader its resources name) sit beside it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name + ".dll";
                string found = assemblies.Select(a => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(a)), name)).FirstOrDefault(File.Exists);
                return found == null ? null : Assembly.LoadFrom(found);
            };
            Application application = new Application();
            // The host's own renderer plug-in, which the display plug-in hands renderer creation to.
            application.PlugIns.Add(new HostRendererPlugIn());
            foreach (string file in assemblies)
            {
                Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(file));
                foreach (Type type in assembly.GetTypes().Where(IsPlugInClass))
                {
                    IPlugIn plugIn = (IPlugIn)Activator.CreateInstance(type);
                    application.PlugIns.Add(plugIn);
                    plugIn.OnActivate(application);
                    Console.WriteLine("activated {0} ({1}, flags {2})", plugIn.UniqueIdentifier, type.FullName, plugIn.Flags);

                    RegisteredTypeFactories factories = plugIn.RegisteredTypeFactories;
                    if (factories != null)
                    {
                        foreach (RegisteredTypeFactory factory in factories)
                        {
                            application.RegisteredTypeFactories.Add(factory);
                            Console.WriteLine("registered factory {0}: {1}", factory.UniqueIdentifier,
                                string.Join(", ", factory.RegisteredTypes.Select(r => r.Type.Name)));
                        }
                    }
                    plugIn.OnCreateCommands();
                }
            }
            Console.WriteLine("{0} plug-in(s), {1} command(s): {2}", application.PlugIns.Count,
                application.CommandManager.Commands.Count, string.Join(", ", application.CommandManager.Commands.Keys));

            if (command.Length == 0)
                return 0;
            Command found;
            if (!application.CommandManager.Commands.TryGetValue(command[0], out found))
            {
                Console.WriteLine("command {0} not found", command[0]);
                return 1;
            }
            try
            {
                found.Execute(command.Length > 1 ? command.Skip(1).ToArray() : null);
                Console.WriteLine("command {0}: done", command[0]);
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("command {0} failed: {1}", command[0], e);
                return 1;
            }
        }
    }
}
