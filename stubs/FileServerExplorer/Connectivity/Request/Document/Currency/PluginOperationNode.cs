// Stand-in for the file server client's request framework: one file of an operation (copy, move, ...) and its dependencies.
using System.Collections.Generic;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency
{
    public class PluginOperationNode
    {
        public enum FileOperationType
        {
            Copy, Reference, Reference_DoLatest, Copy_AddToVault, Added, Modified, Removed, Renamed, Moved,
            NonLatestUpdatable, LatestUnlocked, Modify, Delete, Transfer, Overwrite, Rename, RenameFile,
            WritableCopy, Exclude
        }

        public enum GenCopyFileName
        {
            Copy, AceDocGen, CompoundDoc
        }

        private readonly List<FileOperationType> m_supported = new List<FileOperationType>();

        public PluginOperationNode(FileVersion fileVersion)
        {
            FileVersion = fileVersion;
            LocalPath = fileVersion.LocalPath;
            OriginalFileName = fileVersion.Name;
            NewFileName = fileVersion.Name;
            NewFilePath = LocalPath.Substring(0, LocalPath.Length - NewFileName.Length - 1);
            VirtualPath = fileVersion.File.Folder;
            VirtualPaths = new List<VirtualFolder> { VirtualPath };
            ChildDependencies = new List<PluginVersionDependency>();
            ParentDependencies = new List<PluginOperationNode>();
        }

        public FileVersion FileVersion { get; private set; }
        public string LocalPath { get; set; }
        public string OriginalFileName { get; private set; }
        public string NewFileName { get; set; }
        public string NewFilePath { get; set; }
        public string FullyQualifiedNewFile
        {
            get { return System.IO.Path.Combine(NewFilePath, NewFileName); }
        }
        public FileOperationType OperationType { get; set; }
        public GenCopyFileName CopyNameType { get; set; }
        public bool OperationProcessed { get; private set; }
        public VirtualFolder VirtualPath { get; set; }
        public List<VirtualFolder> VirtualPaths { get; private set; }
        public List<PluginVersionDependency> ChildDependencies { get; private set; }
        public List<PluginOperationNode> ParentDependencies { get; private set; }
        public bool Processed { get; set; }
        // Other local folders holding a copy of the file under the same name; none in the stand-in.
        public List<string> SharedDirs { get; set; }

        public bool IsOperationSupported(FileOperationType type)
        {
            return m_supported.Contains(type);
        }

        public void SetOperationType(RequestContext rContext, FileOperationType type) { OperationType = type; }
        public void SetOperationProcessed(RequestContext rContext, bool processed) { OperationProcessed = processed; }
        // Checkouts are the server's: the stand-in keeps no checkout state.
        public void SetCheckoutAllowed(RequestContext rContext, bool allowed) { }
        public void SetCopyNameType(RequestContext rContext, GenCopyFileName type) { CopyNameType = type; }

        public void SetAvailableOperations(RequestContext rContext, int operations)
        {
            m_supported.Clear();
        }

        public void SetOperationSupported(RequestContext rContext, FileOperationType type, bool supported)
        {
            m_supported.Remove(type);
            if (supported)
                m_supported.Add(type);
        }

        // Documents the server publishes by itself; this stand-in publishes none.
        public bool IsAutoPublishingDocumentation(RequestContext rContext)
        {
            return false;
        }

        public bool IsAutoPublishingDocumentation()
        {
            return false;
        }

        public void SetLocalRootDir(RequestContext rContext, string vaultRoot, string localRoot)
        {
            LocalPath = System.IO.Path.Combine(localRoot, FileVersion.Name);
        }
    }
}
