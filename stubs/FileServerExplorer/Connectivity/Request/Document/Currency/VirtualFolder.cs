// Stand-in for the file server client's request framework: a folder of the vault ("$/...").
using System;
using System.Collections.Generic;

namespace Connectivity.Request.Document.Currency
{
    public class VirtualFolder
    {
        private VirtualFolder(string path)
        {
            Path = path.TrimEnd('/') + "/";
        }

        public string Path { get; private set; }

        public static VirtualFolder FromVirtualFolderPath(string path)
        {
            return new VirtualFolder(path);
        }

        public bool IsEqualOrSubFolderOf(VirtualFolder folder, bool ignoreCase)
        {
            return Path.StartsWith(folder.Path, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        // The deepest folder that holds every node, or the default when there is none.
        public static VirtualFolder CalculateRootFolder(List<PluginOperationNode> nodes, VirtualFolder defaultFolder)
        {
            string root = null;
            foreach (PluginOperationNode node in nodes)
            {
                string path = node.VirtualPath.Path;
                if (root == null)
                    root = path;
                while (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    root = root.Substring(0, root.LastIndexOf('/', root.Length - 2) + 1);
            }
            return root == null ? defaultFolder : new VirtualFolder(root);
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
