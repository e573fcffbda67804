// Stand-in for the file server client's document service: a version of a vault file, kept in a local folder.
using System.Collections.Generic;
using Connectivity.Proxies.Document;

namespace Connectivity.Services.Document
{
    public class FileVersion
    {
        public class Path
        {
            public FileVersion FileVersion { get; set; }
        }

        public class Lifecycle
        {
            public bool IsConsumable { get; set; }
        }

        public FileVersion(File file, string localPath)
        {
            File = file;
            file.FileVersion = this;
            LocalPath = localPath;
            Name = localPath.Substring(localPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            LifecycleInfo = new Lifecycle();
            Dependencies = new List<FileVersion>();
            Parents = new List<FileVersion>();
        }

        public File File { get; private set; }
        public string Name { get; private set; }
        public string LocalPath { get; private set; }
        public DocumentServiceProxy.FileClassification FileClass { get; set; }
        public Lifecycle LifecycleInfo { get; private set; }
        // The files this version references, as the server stores them.
        public List<FileVersion> Dependencies { get; private set; }
        // The files that reference this version.
        public List<FileVersion> Parents { get; private set; }
        public long MasterId { get { return File.MasterId; } }
    }
}
