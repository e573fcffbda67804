// Stand-in for the file server explorer: loads extension handler assemblies and invokes their handlers
// the way the explorer does. The vault is the folder of the first file; a file's dependents are named
// on the command line. Local paths are given in the Windows form the client uses (run with MONO_IOMAP=all).
//   FileServerExplorer.exe <handler.dll>[;...] copy <target folder> <file>[=<new name>] [<dependent>[=<new name>] ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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

    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: FileServerExplorer.exe <handler.dll>[;...] copy <target folder> <file>[=<new name>] [<dependent>[=<new name>] ...]");
            return 2;
        }
        foreach (string path in args[0].Split(';'))
            Assembly.LoadFrom(path);
        switch (args[1])
        {
            case "copy":
                return Copy(args[2], args, 3);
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
                versions[0].Dependencies.Add(fv);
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
        Dictionary<PluginOperationNode, string> projects;
        bool canceled = handler.DoCopy(context, progress, nodes, out results)
            || handler.PostCopy(context, progress, out results, out projects);
        foreach (PluginStatus status in results)
            Console.WriteLine(status);
        Console.WriteLine(canceled ? "copy stopped" : nodes.Count + " file(s) copied to " + target);
        return canceled ? 1 : 0;
    }
}
