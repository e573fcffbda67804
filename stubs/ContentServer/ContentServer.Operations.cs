// Stand-in server: the operations the content proxies call, over the library files in the root
// folder. Reads need no session; writes and permission queries need a ticket from SignIn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Xml.Serialization;
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Content.ContentServiceProxy;
using Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy;
using File = System.IO.File;

namespace ContentServer
{
    public partial class ContentServer
    {
        private static readonly XmlSerializer StoreSerializer = new XmlSerializer(typeof(LibraryStore));

        #region Security, administration, information

        public string SignIn(string userName, string userPassword, string knowledgeVault, out long userId)
        {
            List<XElement> users = m_settings.Elements("User").ToList();
            XElement user = users.FirstOrDefault(u => (string)u.Attribute("Name") == userName);
            if (user == null || (string)user.Attribute("Password") != userPassword)
                throw new ServerFault(ServerFault.BadCredentials, "Wrong user name or password.");
            userId = users.IndexOf(user) + 1;
            string ticket = Guid.NewGuid().ToString();
            m_tickets[ticket] = userId;
            return ticket;
        }

        public Permis[] GetPermissionsByUserId(long userId)
        {
            SignedInUser();
            XElement user = m_settings.Elements("User").ElementAt((int)userId - 1);
            return ((string)user.Attribute("Permissions") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => new Permis { Id = long.Parse(id) }).ToArray();
        }

        public string GetServerName()
        {
            return Dns.GetHostName();
        }

        public Product[] GetSupportedProducts()
        {
            string product = (string)m_settings.Attribute("Product");
            return new[] { new Product { ProductName = product, DisplayName = product, ProductVersion = (string)m_settings.Attribute("Version") } };
        }

        private long SignedInUser()
        {
            long userId;
            if (m_ticket == null || !m_tickets.TryGetValue(m_ticket, out userId))
                throw new ServerFault(ServerFault.SignedOut, "The session is not signed in.");
            return userId;
        }

        #endregion

        #region Knowledge libraries

        public KnowledgeLibrary[] GetAllKnowledgeLibraries()
        {
            return Stores().Select(s => s.Record).ToArray();
        }

        public KnowledgeLibrary[] FindKnowledgeLibrariesByPartitionId(string partitionId)
        {
            return Stores().Select(s => s.Record).Where(r => r.PartitionId == partitionId).ToArray();
        }

        public KnowledgeLibrary AddKnowledgeLibrary(string libraryName, Guid libraryGuid, string partitionId)
        {
            long userId = SignedInUser();
            if (File.Exists(StorePath(libraryName)))
                throw new ServerFault(ServerFault.LibraryExists, "Library " + libraryName + " exists.");
            LibraryStore store = new LibraryStore();
            store.Record = new KnowledgeLibrary
            {
                Id = Stores().Select(s => s.Record.Id).DefaultIfEmpty().Max() + 1,
                Name = libraryName,
                LibraryGuid = libraryGuid,
                CreateDate = DateTime.Now,
                CreateUserId = userId,
                PartitionId = partitionId
            };
            store.Info = new LibraryInfo
            {
                LibraryName = libraryName,
                LibraryId = libraryGuid,
                DisplayName = libraryName,
                RevisionId = Guid.NewGuid(),
                PartitionId = partitionId,
                EffPartitionId = partitionId
            };
            Save(store);
            return store.Record;
        }

        public void DeleteLibraryByName(string libraryName)
        {
            SignedInUser();
            m_libraryName = libraryName;
            Library();
            File.Delete(StorePath(libraryName));
        }

        #endregion

        #region Library content (the library is named by the request's header)

        public LibraryInfo GetLibraryInfo()
        {
            return Library().Info;
        }

        public LibraryInfo UpdateLibraryInfo(LibraryInfo info)
        {
            SignedInUser();
            LibraryStore store = Library();
            info.LibraryName = store.Info.LibraryName;
            info.LibraryId = store.Info.LibraryId;
            info.PartitionId = store.Info.PartitionId;
            info.EffPartitionId = store.Info.EffPartitionId;
            info.RevisionId = Guid.NewGuid();
            store.Info = info;
            Save(store);
            return info;
        }

        public void UpdateLibraryEffecPartitionId(string effecPartitionId)
        {
            SignedInUser();
            LibraryStore store = Library();
            store.Info.EffPartitionId = effecPartitionId;
            Save(store);
        }

        public Domain[] GetCategoryDomains()
        {
            return Library().Domains.Select(d => d.Domain).ToArray();
        }

        public long AddCategoryDomain(string domainName, bool hidden)
        {
            SignedInUser();
            LibraryStore store = Library();
            DomainStore domain = store.Domains.FirstOrDefault(d => d.Domain.Name == domainName);
            if (domain == null)
            {
                domain = new DomainStore();
                domain.Domain = new Domain { Id = store.Domains.Count + 1, Name = domainName, IsVisible = !hidden, Version = Guid.NewGuid() };
                store.Domains.Add(domain);
                Save(store);
            }
            return domain.Domain.Id;
        }

        public Category[] GetCategories(string strDomain, string strLanguage)
        {
            return FindDomain(Library(), strDomain).Categories;
        }

        /// <summary>Adds the root categories; one with the InternalName of a stored one replaces it.</summary>
        public void AddCategories(string domainName, Category[] wsCats)
        {
            SignedInUser();
            LibraryStore store = Library();
            DomainStore domain = FindDomain(store, domainName);
            domain.Categories = domain.Categories.Where(c => !wsCats.Any(n => n.InternalName == c.InternalName)).Concat(wsCats).ToArray();
            domain.Domain.Version = Guid.NewGuid();
            Save(store);
        }

        public Family GetFamilyByMoniker(Guid moniker)
        {
            return FindFamily(Library(), moniker).Family;
        }

        public FamilyAspect[] GetAllFamilyAspects(Guid familyId, out byte[][] aspectBlobs)
        {
            FamilyStore family = FindFamily(Library(), familyId);
            aspectBlobs = family.Blobs;
            return family.Aspects;
        }

        /// <summary>A null index matches the aspect's first entry of that name.</summary>
        public FamilyAspect GetFamilyAspect(Guid familyId, string aspectName, string index, out byte[] data)
        {
            FamilyStore family = FindFamily(Library(), familyId);
            int i = Array.FindIndex(family.Aspects, a => a.AspectName == aspectName && (index == null || a.Index == index));
            data = i < 0 ? null : family.Blobs[i];
            return i < 0 ? null : family.Aspects[i];
        }

        public Family AddFamilyFromLibrary(string lang, Guid moniker, Guid srcLibraryMoniker, Guid srcMoniker, Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
            SignedInUser();
            LibraryStore store = Library();
            store.Families.RemoveAll(f => f.Family.Moniker == moniker);
            FamilyStore family = new FamilyStore
            {
                Family = new Family { Moniker = moniker, RevisionId = Guid.NewGuid() },
                SrcLibrary = srcLibraryMoniker,
                SrcMoniker = srcMoniker,
                SrcRevisionId = srcRevisionId,
                SrcActive = srcActive,
                Aspects = aspects,
                Blobs = aspectBlobs
            };
            store.Families.Add(family);
            Save(store);
            return family.Family;
        }

        /// <summary>Links the family to a revision of its source in the library with id srcLibraryId
        /// and gives it a new revision.</summary>
        public DerivedFamilyLink UpdateDerivedFamilyLink_BumpRevision(Guid moniker, long srcLibraryId, Guid srcRevisionId, bool active)
        {
            SignedInUser();
            LibraryStore store = Library();
            FamilyStore family = FindFamily(store, moniker);
            LibraryStore source = Stores().FirstOrDefault(s => s.Record.Id == srcLibraryId);
            if (source == null)
                throw new ServerFault(ServerFault.LibraryNotFound, "No library has id " + srcLibraryId + ".");
            family.SrcLibrary = source.Record.LibraryGuid;
            family.SrcRevisionId = srcRevisionId;
            family.SrcActive = active;
            family.Family.RevisionId = Guid.NewGuid();
            Save(store);
            return new DerivedFamilyLink();
        }

        public TableOfContents GetTableOfContents2(string lang)
        {
            LibraryStore store = Library();
            TableOfContents toc = new TableOfContents();
            toc.lang = lang;
            toc.Libraries = new[] { new TOCLibrary { InternalName = store.Info.LibraryId, RevisionId = store.Info.RevisionId, DisplayName = store.Info.DisplayName } };
            toc.Families = store.Families.Select(f => new TOCFamily
            {
                InternalName = f.Family.Moniker,
                RevisionId = f.Family.RevisionId,
                Library = store.Info.LibraryId,
                SrcLibrary = f.SrcLibrary,
                SrcLibrarySpecified = f.SrcLibrary != Guid.Empty,
                SrcMoniker = f.SrcMoniker,
                SrcMonikerSpecified = f.SrcLibrary != Guid.Empty,
                SrcRevisionId = f.SrcRevisionId,
                SrcRevisionIdSpecified = f.SrcLibrary != Guid.Empty,
                SrcActive = f.SrcActive,
                SrcActiveSpecified = f.SrcLibrary != Guid.Empty
            }).ToArray();
            toc.Categories = store.Domains.SelectMany(d => d.Categories.Select(c => TocCategory(c, d.Domain, store.Info.LibraryId))).ToArray();
            return toc;
        }

        private static TOCCategory TocCategory(Category cat, Domain domain, Guid library)
        {
            return new TOCCategory
            {
                InternalName = cat.InternalName,
                RevisionId = cat.Revision,
                Library = library,
                DisplayName = cat.DisplayName1,
                Hidden = !domain.IsVisible,
                HiddenSpecified = true,
                SubCategories = (cat.Subcategories ?? new Category[0]).Select(c => TocCategory(c, domain, library)).ToArray()
            };
        }

        #endregion

        #region Library files

        private string StorePath(string libraryName)
        {
            return Path.Combine(m_root, libraryName + ".library.xml");
        }

        private IEnumerable<LibraryStore> Stores()
        {
            return Directory.GetFiles(m_root, "*.library.xml").Select(Load).ToList();
        }

        private LibraryStore Library()
        {
            if (m_libraryName == null || !File.Exists(StorePath(m_libraryName)))
                throw new ServerFault(ServerFault.LibraryNotFound, "No library " + m_libraryName + ".");
            return Load(StorePath(m_libraryName));
        }

        private static LibraryStore Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (LibraryStore)StoreSerializer.Deserialize(stream);
        }

        private void Save(LibraryStore store)
        {
            using (FileStream stream = File.Create(StorePath(store.Record.Name)))
                StoreSerializer.Serialize(stream, store);
        }

        private static DomainStore FindDomain(LibraryStore store, string domainName)
        {
            DomainStore domain = store.Domains.FirstOrDefault(d => d.Domain.Name == domainName);
            if (domain == null)
                throw new ServerFault(ServerFault.ItemNotFound, "No category domain " + domainName + ".");
            return domain;
        }

        private static FamilyStore FindFamily(LibraryStore store, Guid moniker)
        {
            FamilyStore family = store.Families.FirstOrDefault(f => f.Family.Moniker == moniker);
            if (family == null)
                throw new ServerFault(ServerFault.ItemNotFound, "No family " + moniker + ".");
            return family;
        }

        #endregion
    }
}
