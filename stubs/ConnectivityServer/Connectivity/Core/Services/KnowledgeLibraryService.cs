// Stand-in for the data server's library service: the libraries of the current principal's
// content folder, one <name>.dclib file each.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Connectivity.Content.Services;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;

namespace Connectivity.Core.Services
{
    public class KnowledgeLibraryService
    {
        public ArrayList GetAllKnowledgeLibraries()
        {
            string folder = SystemPrincipal.CurrentPrincipal.DBLocation;
            return new ArrayList(Directory.GetFiles(folder, "*" + LibraryData.Extension).Select(f => LibraryData.Load(f).Record).ToArray());
        }

        public void AddKnowledgeLibrary(string name, Guid libraryGuid, string partitionId)
        {
            string folder = SystemPrincipal.CurrentPrincipal.DBLocation;
            if (File.Exists(LibraryData.PathOf(folder, name)))
                throw new InvalidOperationException("Library " + name + " exists.");
            LibraryData data = new LibraryData();
            data.Record = new KnowledgeLibrary();
            data.Record.Id = GetAllKnowledgeLibraries().Cast<KnowledgeLibrary>().Select(l => l.Id).DefaultIfEmpty().Max() + 1;
            data.Record.DatabaseName = name;
            data.Record.LibraryGuid = libraryGuid;
            data.Record.CreateDate = DateTime.Now;
            data.Info.LibraryName = name;
            data.Info.LibraryId = libraryGuid;
            data.Info.DisplayName = name;
            data.Info.RevisionId = Guid.NewGuid();
            data.Info.PartitionId = partitionId;
            data.Info.EffectivePartitionId = partitionId;
            data.Save(folder);
        }

        public void DeleteKnowledgeLibrary(string name)
        {
            File.Delete(LibraryData.PathOf(SystemPrincipal.CurrentPrincipal.DBLocation, name));
        }
    }
}
