// Stand-in for the file server client's request framework: reads the dependents of a file version.
using System.Collections.Generic;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency
{
    public class GetFileVersionDependentsHelper
    {
        // Tells whether a parent of the file takes part in the operation.
        public delegate bool FilterParentDelegate(FileVersion parent);

        private readonly FileVersion m_fileVersion;

        public GetFileVersionDependentsHelper(FileVersion fileVersion)
        {
            m_fileVersion = fileVersion;
        }

        public List<PluginOperationNode> GetChildDependents(RequestContext rContext, bool recurse, bool getLatest)
        {
            return GetChildDependents(rContext, recurse, getLatest, File.Attributes.None, false);
        }

        // The selected version first, then every file it references, each once, linked both ways.
        public List<PluginOperationNode> GetChildDependents(RequestContext rContext, bool recurse, bool getLatest,
            File.Attributes attributes, bool showBreadCrumb)
        {
            List<PluginOperationNode> nodes = new List<PluginOperationNode>();
            Add(m_fileVersion, nodes, new Dictionary<FileVersion, PluginOperationNode>(), recurse);
            return nodes;
        }

        private static PluginOperationNode Add(FileVersion fv, List<PluginOperationNode> nodes,
            Dictionary<FileVersion, PluginOperationNode> seen, bool recurse)
        {
            PluginOperationNode node;
            if (seen.TryGetValue(fv, out node))
                return node;
            node = new PluginOperationNode(fv);
            seen[fv] = node;
            nodes.Add(node);
            if (recurse || nodes.Count == 1)
            {
                foreach (FileVersion child in fv.Dependencies)
                {
                    PluginOperationNode childNode = Add(child, nodes, seen, recurse);
                    node.ChildDependencies.Add(new PluginVersionDependency(childNode, null, false));
                    childNode.ParentDependencies.Add(node);
                }
            }
            return node;
        }

        // The nodes carry their folders from the start.
        public void GetVirtualPaths(RequestContext rContext, List<PluginOperationNode> nodes)
        {
        }

        public void GetVirtualPaths(List<PluginOperationNode> nodes)
        {
        }
    }
}
