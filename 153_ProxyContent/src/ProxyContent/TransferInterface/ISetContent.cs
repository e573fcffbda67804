/*
 * Adds the write side on top of IGetContent: an admin check, and calls that create, update and
 * delete libraries and add domains, categories and families.
 */
using System;
using ProxyContent.Content;

namespace ProxyContent.TransferInterface
{
    /// <summary>
    /// Because it derives from IGetContent, a type implementing it also passes IsGetPlugExist.
    /// </summary>
    public interface ISetContent : IGetContent
    {
        bool IsCCAdmin();

        void CreateLibrary(string libName, Guid guid);

        void UpdateLibraryInfo(string libName, LibraryInfo info);

        void DeleteLibrary(string libName);

        void AddCategoryDomain(string libName, Domain domain);

        /// <param name="domainName">it could be null when add root categories</param>
        void AddCategories(string libName, Category[] categories, string domainName);

        void AddFamily(string libName, string lang, Guid FamilyId, Guid srcLibraryId, Guid srcFamilyId, Guid srcRevisionId,
            bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs);

        void UpdateDerivedFamilyLink(string libName, Guid FamilyId,
            long srcLibraryId, Guid srcRevisionId, bool active);
    }
}
