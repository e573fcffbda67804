// Stand-in for the file server explorer's document framework: gathers the files a rename touches.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public static class RenameExtHandler
    {
        // The version first, then the versions that reference it, each holding it as a child. files are the
        // version's own children, linked to it; parents are the version and the versions that reference it.
        public static List<PluginOperationNode> GetDependentOperationNodes(FileVersion fileVersion, bool includeDwf,
            GetFileVersionDependentsHelper.FilterParentDelegate filterParent, ref GetFileVersionDependentsHelper fvdh,
            out List<PluginOperationNode> files, out List<PluginOperationNode> parents)
        {
            if (fvdh == null)
                fvdh = new GetFileVersionDependentsHelper(fileVersion);
            PluginOperationNode root = new PluginOperationNode(fileVersion);
            parents = new List<PluginOperationNode> { root };
            foreach (FileVersion parent in fileVersion.Parents)
            {
                if (filterParent != null && !filterParent(parent))
                    continue;
                PluginOperationNode node = new PluginOperationNode(parent);
                node.ChildDependencies.Add(new PluginVersionDependency(root, null, false));
                root.ParentDependencies.Add(node);
                parents.Add(node);
            }
            files = new List<PluginOperationNode>();
            foreach (FileVersion child in fileVersion.Dependencies)
            {
                PluginOperationNode node = new PluginOperationNode(child);
                root.ChildDependencies.Add(new PluginVersionDependency(node, null, false));
                node.ParentDependencies.Add(root);
                files.Add(node);
            }
            return new List<PluginOperationNode>(parents);
        }
    }
}
