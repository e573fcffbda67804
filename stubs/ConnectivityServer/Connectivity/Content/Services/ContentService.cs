// Stand-in for the data server's content service: reads and writes the library that the current
// principal names, in its content folder.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Connectivity.Content.Objects;
using Connectivity.Core.Security;

namespace Connectivity.Content.Services
{
    public class ContentService
    {
        private readonly string m_folder = SystemPrincipal.CurrentPrincipal.DBLocation;
        private readonly LibraryData m_data;

        public ContentService()
        {
            string path = LibraryData.PathOf(m_folder, SystemPrincipal.CurrentPrincipal.LibraryName ?? "");
            if (File.Exists(path))
                m_data = LibraryData.Load(path);
        }

        private LibraryData Data
        {
            get
            {
                if (m_data == null)
                    throw new FileNotFoundException("No library " + SystemPrincipal.CurrentPrincipal.LibraryName + " in " + m_folder);
                return m_data;
            }
        }

        public LibraryInfo GetLibraryInfo()
        {
            return Data.Info;
        }

        public void UpdateLibraryInfo(LibraryInfo info)
        {
            info.LibraryName = Data.Info.LibraryName;
            info.LibraryId = Data.Info.LibraryId;
            info.PartitionId = Data.Info.PartitionId;
            info.EffectivePartitionId = Data.Info.EffectivePartitionId;
            info.RevisionId = Guid.NewGuid();
            Data.Info = info;
            Data.Save(m_folder);
        }

        public void UpdateLibraryEffecPartitionId(string effecPartitionId)
        {
            Data.Info.EffectivePartitionId = effecPartitionId;
            Data.Save(m_folder);
        }

        /// <summary>Libraries of this store are never in an older format.</summary>
        public int NeedsUpdate()
        {
            return 0;
        }

        public Domain[] GetCategoryDomains()
        {
            return Data.Domains.ToArray();
        }

        public void AddCategoryDomain(string domainName, bool hidden)
        {
            if (Data.Domains.Any(d => d.Name == domainName))
                return;
            Domain domain = new Domain();
            domain.Id = Data.Domains.Count + 1;
            domain.Name = domainName;
            domain.IsVisible = !hidden;
            domain.Version = Guid.NewGuid();
            Data.Domains.Add(domain);
            Data.Categories[domainName] = new CategoryList();
            Data.Save(m_folder);
        }

        public CategoryList GetCategories(string domainName, string lang)
        {
            return Data.Categories[domainName];
        }

        /// <summary>Adds the root categories; one with the InternalName of a stored one replaces it.</summary>
        public void AddCategories(string domainName, CategoryList categories)
        {
            CategoryList stored = Data.Categories[domainName];
            foreach (Category cat in categories)
            {
                Category old = stored.Cast<Category>().FirstOrDefault(c => c.InternalName == cat.InternalName);
                if (old != null)
                    stored.Remove(old);
                stored.Add(cat);
            }
            Data.Save(m_folder);
        }

        public Family GetFamilyByMoniker(Guid moniker)
        {
            Objects.TOC.Family entry = FindFamily(moniker);
            Family family = new Family();
            family.Moniker = entry.FamilyId;
            family.RevisionId = entry.RevisionId;
            return family;
        }

        public ArrayList GetAllFamilyAspects(Guid familyId)
        {
            FindFamily(familyId);
            return new ArrayList(Data.Aspects[familyId]);
        }

        /// <summary>A null index matches the first aspect of that name; none gives null.</summary>
        public FamilyAspect GetFamilyAspect(Guid familyId, string aspectName, string index)
        {
            FindFamily(familyId);
            return Data.Aspects[familyId].FirstOrDefault(a => a.AspectName == aspectName && (index == null || a.Index == index));
        }

        public void AddFamilyFromLibrary(string lang, Guid familyId, Guid srcLibraryId, Guid srcFamilyId, Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects)
        {
            Data.Families.RemoveAll(f => f.FamilyId == familyId);
            Objects.TOC.Family family = new Objects.TOC.Family();
            family.FamilyId = familyId;
            family.RevisionId = Guid.NewGuid();
            family.LibraryId = Data.Info.LibraryId;
            family.LastModified = DateTime.Now;
            family.SourceLibId = srcLibraryId;
            family.SourceFamilyId = srcFamilyId;
            family.SourceRevId = srcRevisionId;
            family.SourceActive = srcActive;
            Data.Families.Add(family);
            Data.Aspects[familyId] = aspects;
            Data.Save(m_folder);
        }

        /// <summary>Links the family to a revision of its source in the library with id srcLibraryId
        /// and gives it a new revision.</summary>
        public void UpdateDerivedFamilyLink_BumpRevision(Guid familyId, long srcLibraryId, Guid srcRevisionId, bool active)
        {
            Objects.TOC.Family family = FindFamily(familyId);
            family.SourceLibId = Directory.GetFiles(m_folder, "*" + LibraryData.Extension).Select(f => LibraryData.Load(f).Record)
                .First(r => r.Id == srcLibraryId).LibraryGuid;
            family.SourceRevId = srcRevisionId;
            family.SourceActive = active;
            family.RevisionId = Guid.NewGuid();
            Data.Save(m_folder);
        }

        public Objects.TOC.TableOfContents GetTableOfContents2(string lang)
        {
            Objects.TOC.TableOfContents toc = new Objects.TOC.TableOfContents();
            toc.Lang = lang;
            Objects.TOC.Library library = new Objects.TOC.Library();
            library.LibraryId = Data.Info.LibraryId;
            library.RevisionId = Data.Info.RevisionId;
            library.DisplayName = Data.Info.DisplayName;
            toc.Libraries.Add(library);
            toc.Families.AddRange(Data.Families);
            foreach (Domain domain in Data.Domains)
            {
                foreach (Category cat in Data.Categories[domain.Name])
                    toc.Categories.Add(TocCategory(cat, domain));
            }
            return toc;
        }

        private Objects.TOC.Category TocCategory(Category cat, Domain domain)
        {
            Objects.TOC.Category entry = new Objects.TOC.Category();
            entry.CategoryId = cat.InternalName;
            entry.RevisionId = cat.Revision;
            entry.LibraryId = Data.Info.LibraryId;
            entry.DisplayName = cat.DisplayName;
            entry.Hidden = !domain.IsVisible;
            entry.LastModified = cat.LastModified;
            if (cat.Subcategories != null)
            {
                foreach (Category sub in cat.Subcategories)
                    entry.SubCategories.Add(TocCategory(sub, domain));
            }
            return entry;
        }

        private Objects.TOC.Family FindFamily(Guid familyId)
        {
            Objects.TOC.Family family = Data.Families.FirstOrDefault(f => f.FamilyId == familyId);
            if (family == null)
                throw new ArgumentException("No family " + familyId + " in library " + Data.Info.LibraryName);
            return family;
        }
    }
}
