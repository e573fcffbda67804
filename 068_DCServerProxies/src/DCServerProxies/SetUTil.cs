using System;

using ProxyContent.TransferInterface;
using ProxyContent.Content;

namespace DCServerProxies
{
    /// <summary>
    /// This is the class that has methods for the setter functionality
    /// </summary>
    public class SetUtil : GetUtil, ISetContent
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SetUtil()
        {

        }

        /// <summary>
        /// Always reports administrator access.
        /// </summary>
        /// <returns></returns>
        public bool IsCCAdmin()
        {
            return true;
        }

        /// <summary>
        /// Client can call this method with library name and guid.
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="libGuid"></param>
        public void CreateLibrary(string libName, Guid libGuid)
        {
            InitDBLocation();
            GetUtil.KnowledgeLibService.AddKnowledgeLibrary(libName, libGuid, CURRENT_PARTITION);
        }

        /// <summary>
        /// Client can call this method with library name.
        /// </summary>
        /// <param name="libName"></param>
        public void DeleteLibrary(string libName)
        {
            InitDBLocation();
            GetUtil.KnowledgeLibService.DeleteKnowledgeLibrary(libName);
        }

        /// <summary>
        /// Client can call this method with library name and information for domain that is supposed to be created.
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="domain"></param>
        public void AddCategoryDomain(string libName, Domain domain)
        {
            InitDBLocation();
            using (Connectivity.Core.Security.SystemPrincipal.Assign(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                GetUtil.ContentService.AddCategoryDomain(domain.Name, !domain.IsVisible);
            }
        }

        /// <summary>
        /// Client can call this method with library name, information of categories that are to be created
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="categories"></param>
        /// <param name="domainName"></param>
        public void AddCategories(string libName, Category[] categories, string domainName)
        {
            InitDBLocation();
            using (Connectivity.Core.Security.SystemPrincipal.Assign(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                GetUtil.ContentService.AddCategories(domainName, Conversion.ClientToServer(categories));
            }
        }
        
        /// <summary>
        /// Client can call this method with library name, lang and family data. These parameters are supposed to be used
        /// to create a family in the library given.
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="lang"></param>
        /// <param name="familyId"></param>
        /// <param name="srcLibraryId"></param>
        /// <param name="srcFamilyId"></param>
        /// <param name="srcRevisionId"></param>
        /// <param name="srcActive"></param>
        /// <param name="aspects"></param>
        /// <param name="aspectBlobs"></param>
        public void AddFamily(string libName, string lang, Guid familyId, Guid srcLibraryId, Guid srcFamilyId, Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
            InitDBLocation();
            using (Connectivity.Core.Security.SystemPrincipal.Assign(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                GetUtil.ContentService.AddFamilyFromLibrary(lang, familyId, srcLibraryId, srcFamilyId, srcRevisionId, srcActive, Conversion.ClientToServer(aspects, aspectBlobs));
            }
        }

        /// <summary>
        /// Client can call this method with library name and library information to update the information of the library
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="info"></param>
        public void UpdateLibraryInfo(string libName, LibraryInfo info)
        {
            InitDBLocation();
            using (Connectivity.Core.Security.SystemPrincipal.Assign(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                GetUtil.ContentService.UpdateLibraryEffecPartitionId(info.EffectivePartitionId);
                GetUtil.ContentService.UpdateLibraryInfo(Conversion.ClientToServer(info));
            }
        }

        /// <summary>
        /// Client can call this method with library name, library id and other information
        /// to update the relationship for derived part
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="familyId">Family DefGuid of family instance</param>
        /// <param name="srcLibraryId">Source Library ID of family instance</param>
        /// <param name="srcRevisionid">Source Revision GUID of family instance</param>
        /// <param name="active">Is the family active</param>
        public void UpdateDerivedFamilyLink(string libName, Guid familyId, long srcLibraryId, Guid srcRevisionid, bool active)
        {
            InitDBLocation();
            using (Connectivity.Core.Security.SystemPrincipal.Assign(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                GetUtil.ContentService.UpdateDerivedFamilyLink_BumpRevision(familyId, srcLibraryId, srcRevisionid, active);
            }
        }
    }
}
