// Stand-in for the modelling framework's plug-in host: loads the named plug-in assemblies, creates
// each IPlugIn class, activates it with the stand-in application, registers the type factories it
// hands over, lets it create its commands (at once for plug-ins flagged AutoCreateCommands, the
// others' once every plug-in is loaded) and its user interface, then runs a command by name and
// prints the outcome.
// The host's renderer plug-in (HostRendererPlugIn) is in place and active before the others.
// The modeller's plug-ins (assemblies Autodesk.Catalyst.Freeway.*) are declined: they start through the
// modeller's start, stubs/ModellerHost, behind its time-out.
// Translators in the named assemblies are activated and listed with their extensions and capabilities.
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

        private static bool IsTranslatorClass(Type type)
        {
            try
            {
                return typeof(ITranslator).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        // Asked again after the plug-ins ran, Mono reports the types it cannot load (WPF fields);
        // those are no translators.
        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        private static System.Collections.Generic.List<IPlugIn> sLoaded;

        public static int Main(string[] args)
        {
            int result = Run(args);
            // Run as the program, the host ends as the real one does: it deactivates its plug-ins (005 stops its
            // resolve threads there, which would otherwise keep the process alive). Tests calling Main keep theirs.
            if (Assembly.GetEntryAssembly() == typeof(Program).Assembly && sLoaded != null)
                for (int i = sLoaded.Count - 1; i >= 0; --i)
                    sLoaded[i].OnDeactivate();
            return result;
        }

        private static int Run(string[] args)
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
            // The host's own renderer plug-in, which the display plug-in hands renderer creation to (its factories
            // registered: the model layer's types with them).
            IPlugIn renderer = new HostRendererPlugIn();
            application.PlugIns.Add(renderer);
            renderer.OnActivate(application);
            application.RegisteredTypeFactories.AddRange(renderer.RegisteredTypeFactories);
            System.Collections.Generic.List<IPlugIn> loaded = sLoaded = new System.Collections.Generic.List<IPlugIn>();
            foreach (string file in assemblies)
            {
                // The modeller's plug-ins run on the modeller's application, behind its time-out check.
                if (AssemblyName.GetAssemblyName(Path.GetFullPath(file)).Name.StartsWith("Autodesk.Catalyst.Freeway."))
                {
                    Console.WriteLine("{0}: a plug-in of the modeller, started by the modeller's start (stubs/ModellerHost: ModellerHost.exe {0}), behind its time-out; not loaded here", file);
                    continue;
                }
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
                    if ((plugIn.Flags & PlugInFlags.AutoCreateCommands) != 0)
                        plugIn.OnCreateCommands();
                    loaded.Add(plugIn);
                }
                // The assembly's translators: activated with the application and listed as the
                // application's file dialogs offer them.
                foreach (Type type in LoadableTypes(assembly).Where(IsTranslatorClass))
                {
                    ITranslator translator = (ITranslator)Activator.CreateInstance(type);
                    translator.OnActivate(application);
                    application.Translators.Add(new Translator(translator));
                    Console.WriteLine("translator {0} ({1}): {2} \"{3}\", capabilities {4}", translator.UniqueIdentifier, type.FullName,
                        translator.FileFilterExtensions, translator.FileFilterDescription, translator.Capabilities);
                }
            }
            // The others' commands are made just before the user interface, which refers to them.
            foreach (IPlugIn plugIn in loaded)
                if ((plugIn.Flags & PlugInFlags.AutoCreateCommands) == 0)
                    plugIn.OnCreateCommands();
            foreach (IPlugIn plugIn in loaded)
                plugIn.OnCreateUI();
            Autodesk.Catalyst.UI.Common.Model.MDIHost.StartupTimeSpan = DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime;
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
