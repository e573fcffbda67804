// Stand-in for the file server explorer: loads extension handler assemblies and invokes their handlers
// the way the explorer does. The vault is the folder of the first file; a file's dependents are named
// on the command line. Local paths are given in the Windows form the client uses (run with MONO_IOMAP=all).
//   FileServerExplorer.exe <handler.dll>[;...] copy <target folder> <file>[=<new name>] [<dependent>[=<new name>] ...]
//   FileServerExplorer.exe <handler.dll>[;...] rename <file>[=<new name>] [<dependent>[=<new name>] ...]
//   FileServerExplorer.exe <handler.dll>[;...] replace <file>[=<replacement>] [<dependent>[=<replacement>] ...]
//   FileServerExplorer.exe <handler.dll>[;...] print <file> [<printer>]
// rename and replace take the handler from the extensions (IExtHandler) in the handler assemblies, as print does;
// a replacement is a file of the replaced file's folder, or a full path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Connectivity.Common.BatchPlot;
using Connectivity.Explorer.BatchPlot;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

public static class Program
{
    private class ConsoleProgress : IProgressNotifier
    {
        public bool CancellationPending { get { return false; } }
        public int NumFiles { get; set; }
        public string Status { get { return null; } set { Console.WriteLine(value); } }
        public void IncrementProgress() { }
    }

    private static readonly List<Assembly> s_handlerAssemblies = new List<Assembly>();

    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: FileServerExplorer.exe <handler.dll>[;...] copy <target folder> <file>[=<new name>] [<dependent>[=<new name>] ...]");
            Console.Error.WriteLine("       FileServerExplorer.exe <handler.dll>[;...] rename|replace <file>[=<new name>|<replacement>] [<dependent>[=...] ...]");
            Console.Error.WriteLine("       FileServerExplorer.exe <handler.dll>[;...] print <file> [<printer>]");
            return 2;
        }
        foreach (string path in args[0].Split(';'))
            s_handlerAssemblies.Add(Assembly.LoadFrom(path));
        switch (args[1])
        {
            case "copy":
                return Copy(args[2], args, 3);
            case "rename":
                return Rename(args, 2);
            case "replace":
                return Replace(args, 2);
            case "print":
                return Print(args[2], args.Length > 3 ? args[3] : null);
        }
        Console.Error.WriteLine("unknown command " + args[1]);
        return 2;
    }

    // The first handler of the file's extension that no other handler is owned by.
    public static T FindHandler<T>(string fileName) where T : class
    {
        string extension = Path.GetExtension(fileName).TrimStart('.').ToLowerInvariant();
        T found = null;
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            foreach (Type type in assembly.GetTypes())
            {
                ExtensionHandlerAttribute attribute = (ExtensionHandlerAttribute)Attribute.GetCustomAttribute(type, typeof(ExtensionHandlerAttribute));
                if (attribute != null && typeof(T).IsAssignableFrom(type) && Array.IndexOf(attribute.Extensions, extension) >= 0
                    && (found == null || attribute.FileOwner == FileOwner.None))
                    found = (T)Activator.CreateInstance(type, true);
            }
        }
        if (found == null)
            throw new InvalidOperationException("no handler for ." + extension);
        return found;
    }

    // Versions of the named files, the first one depending on the others.
    public static FileVersion[] LoadVault(string[] args, int first, Dictionary<FileVersion, string> newNames)
    {
        string root = WindowsPath(Path.GetDirectoryName(Path.GetFullPath(args[first].Split('=')[0])));
        List<FileVersion> versions = new List<FileVersion>();
        for (int i = first; i < args.Length; i++)
        {
            string[] parts = args[i].Split('=');
            string full = WindowsPath(Path.GetFullPath(parts[0]));
            string relative = full.Substring(root.Length, full.LastIndexOf('\\') - root.Length).Replace('\\', '/');
            FileVersion fv = new FileVersion(new Connectivity.Services.Document.File(new Folder("$" + relative)), full);
            if (parts.Length > 1)
                newNames[fv] = parts[1];
            if (versions.Count > 0)
            {
                versions[0].Dependencies.Add(fv);
                fv.Parents.Add(versions[0]);
            }
            versions.Add(fv);
        }
        return versions.ToArray();
    }

    public static string WindowsPath(string path)
    {
        return path.Replace('/', '\\');
    }

    public static int Copy(string target, string[] args, int first)
    {
        Dictionary<FileVersion, string> newNames = new Dictionary<FileVersion, string>();
        FileVersion[] versions = LoadVault(args, first, newNames);
        ICopyExtensionHandler handler = FindHandler<ICopyExtensionHandler>(versions[0].Name);
        RequestContext context = new RequestContext();
        ConsoleProgress progress = new ConsoleProgress();

        if (!handler.OperationIsSupportedForSelection(context, versions[0]))
        {
            Console.Error.WriteLine(versions[0].Name + " cannot be copied");
            return 1;
        }
        List<PluginOperationNode> nodes = handler.GetDependents(context, versions[0], false, true);
        string root = versions[0].LocalPath.Substring(0, versions[0].LocalPath.LastIndexOf('\\'));
        foreach (PluginOperationNode node in nodes)
        {
            node.NewFilePath = WindowsPath(Path.GetFullPath(target)) + node.LocalPath.Substring(root.Length, node.LocalPath.LastIndexOf('\\') - root.Length);
            string newName;
            if (newNames.TryGetValue(node.FileVersion, out newName))
                node.NewFileName = newName;
        }

        List<PluginStatus> results;
        List<PluginStatus> postResults = new List<PluginStatus>();
        Dictionary<PluginOperationNode, string> projects;
        bool canceled = handler.DoCopy(context, progress, nodes, out results)
            || handler.PostCopy(context, progress, out postResults, out projects);
        results.AddRange(postResults);
        bool failed = canceled;
        foreach (PluginStatus status in results)
        {
            Console.WriteLine(status);
            failed |= status.Code == PluginStatus.PluginStatusCode.Error;
        }
        Console.WriteLine(canceled ? "copy stopped" : failed ? "copy failed" : nodes.Count + " file(s) copied to " + target);
        return failed ? 1 : 0;
    }

    // The handler that the first extension of the handler assemblies gives for the command on this file.
    public static T GetCommandHandler<T>(string command, string fileName, string fileClass) where T : class
    {
        foreach (Assembly assembly in s_handlerAssemblies)
        {
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (!type.IsAbstract && typeof(IExtHandler).IsAssignableFrom(type))
                {
                    T handler = ((IExtHandler)Activator.CreateInstance(type)).GetCommandHandler(command, fileName, fileClass) as T;
                    if (handler != null)
                        return handler;
                }
            }
        }
        throw new InvalidOperationException("no " + command + " handler for " + fileName);
    }

    // Renames every file given a new name in one batch, its parents' references following.
    public static int Rename(string[] args, int first)
    {
        Dictionary<FileVersion, string> newNames = new Dictionary<FileVersion, string>();
        LoadVault(args, first, newNames);
        IRenameExtensionHandler handler = null;
        foreach (KeyValuePair<FileVersion, string> rename in newNames)
        {
            if (handler == null)
                handler = GetCommandHandler<IRenameExtensionHandler>("document.rename", rename.Key.Name, rename.Key.FileClass.ToString());
            string restriction = handler.GetRenameFileRestriction(rename.Key.LocalPath);
            if (restriction != null)
            {
                Console.Error.WriteLine(rename.Key.Name + " cannot be renamed: " + restriction);
                return 1;
            }
            GetFileVersionDependentsHelper fvdh = null;
            try
            {
                handler.AcquireRename(rename.Key.File, rename.Value, false, handler.GetDependents(rename.Key, false, ref fvdh));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(rename.Key.Name + " cannot be renamed: " + e.Message);
                return 1;
            }
        }
        if (handler == null)
        {
            Console.Error.WriteLine("no file to rename: give one a new name");
            return 2;
        }
        List<RenameResult> results;
        List<RenameResult> postResults;
        Dictionary<string, string> projects;
        bool canceled = handler.DoRename(new ConsoleProgress(), out results, out projects)
            || handler.PostProcess(new ConsoleProgress(), out postResults);
        return Report(results, canceled, "renamed");
    }

    // Points the parents of every file given a replacement at the replacement.
    public static int Replace(string[] args, int first)
    {
        Dictionary<FileVersion, string> replacements = new Dictionary<FileVersion, string>();
        LoadVault(args, first, replacements);
        bool canceled = false;
        List<RenameResult> results = new List<RenameResult>();
        foreach (KeyValuePair<FileVersion, string> replace in replacements)
        {
            IReplaceExtensionHandler handler = GetCommandHandler<IReplaceExtensionHandler>("document.replace", replace.Key.Name, replace.Key.FileClass.ToString());
            GetFileVersionDependentsHelper fvdh = null;
            List<PluginOperationNode> files;
            List<PluginOperationNode> parents;
            List<PluginOperationNode> nodes = RenameExtHandler.GetDependentOperationNodes(replace.Key, false, null, ref fvdh, out files, out parents);
            string folder = replace.Key.LocalPath.Substring(0, replace.Key.LocalPath.LastIndexOf('\\') + 1);
            string replacement = Path.IsPathRooted(replace.Value) ? WindowsPath(Path.GetFullPath(replace.Value)) : folder + replace.Value;
            List<RenameResult> replaceResults;
            canceled = handler.DoReplace(new ConsoleProgress(), nodes[0], replacement, nodes, out replaceResults);
            results.AddRange(replaceResults);
            if (canceled)
                break;
        }
        return Report(results, canceled, "replaced");
    }

    private static int Report(List<RenameResult> results, bool canceled, string done)
    {
        bool failed = canceled;
        foreach (RenameResult result in results ?? new List<RenameResult>())
        {
            Console.WriteLine(result.Message.TrimEnd());
            failed |= !result.Success;
        }
        Console.WriteLine(canceled ? "stopped" : failed ? "failed" : done);
        return failed ? 1 : 0;
    }

    // Prints every page of a file, on the given printer or the one the handler reads from the file.
    public static int Print(string file, string printer)
    {
        FileInfo fi = new FileInfo(file);
        IPrintHandler handler = GetCommandHandler<IPrintHandler>("document.batchplot", fi.Name, string.Empty);
        try
        {
            foreach (Page page in handler.Pages(fi))
            {
                if (printer != null)
                    page.Device = printer;
                handler.Print(page);
                Console.WriteLine("printed " + fi.Name + (string.IsNullOrEmpty(page.Sheet) ? "" : " (" + page.Sheet + ")") + " on '" + page.Device + "'");
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(fi.Name + " cannot be printed: " + e.Message);
            return 1;
        }
        finally
        {
            IDisposable disposable = handler as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
