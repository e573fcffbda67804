/*
 * Declares the read side a plug-in assembly must offer: three sign-in variants, then queries keyed
 * by library name for libraries, library info, table of contents, category domains, categories and
 * family aspects, with aspect data returned through out byte arrays.
 */
using System;
using ProxyContent.Content;
using ProxyContent.KnowledgeLibrary;

namespace ProxyContent.TransferInterface
{
    /// <summary>
    /// Extends IDisposable so DomainPlugConnector.Dispose can release the plug-in instance before
    /// unloading its domain.
    /// </summary>
    public interface IGetContent : IDisposable
    {
        void SignIn(string userName, string userPassword, string knowledgeVault, string remoteHost);
        void AnoymousSignIn(string remoteHost);
        void WASignIn(string knowledgeVault, string remoteHost);

        string GetCurPartition();

        KnowledgeLibrary.KnowledgeLibrary[] GetAllLibraries();

        KnowledgeLibrary.KnowledgeLibrary[] GetLibrariesByCurPartition();

        LibraryInfo GetLibraryInfo(string libName);

        TableOfContents GetTOC(string libName, string lang);

        Domain[] GetCategoryDomains(string libName);

        Category[] GetCategories(string libName, string domainName, string lang);

        FamilyAspect[] GetAllFamilyAspects(string libName, Guid familyId, out byte[][] aspectData);

        Family GetFamilyByGuid(string libName, Guid familyId);

        FamilyAspect GetFamilyAspect(string libName, Guid familyId, string aspectName, string index, out byte[] aspectData);

        bool IsUnmigratedLegacyLibrary(string libName);
    }
}
