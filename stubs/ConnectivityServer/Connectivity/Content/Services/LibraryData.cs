// Stand-in: one desktop content library as kept in <content folder>/<name>.dclib.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Connectivity.Content.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.Content.Services
{
    [Serializable]
    public class LibraryData
    {
        public const string Extension = ".dclib";

        public KnowledgeLibrary Record;
        public LibraryInfo Info = new LibraryInfo();
        public List<Domain> Domains = new List<Domain>();
        public Dictionary<string, CategoryList> Categories = new Dictionary<string, CategoryList>();
        public List<Objects.TOC.Family> Families = new List<Objects.TOC.Family>();
        public Dictionary<Guid, FamilyAspect[]> Aspects = new Dictionary<Guid, FamilyAspect[]>();

        public static string PathOf(string folder, string libraryName)
        {
            return Path.Combine(folder, libraryName + Extension);
        }

        public static LibraryData Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (LibraryData)new BinaryFormatter().Deserialize(stream);
        }

        public void Save(string folder)
        {
            using (FileStream stream = File.Create(PathOf(folder, Record.DatabaseName)))
                new BinaryFormatter().Serialize(stream, this);
        }
    }
}
