using System;
using System.Collections.Generic;
using System.Linq;
using ProxyContent;
using Conn = Connectivity.Proxies;
using sDomain = ProxyContent.Content.Domain;
using Autodesk.Connectivity.WebServices;

namespace RCServerProxies2012
{
    public class GetUtil :
        System.MarshalByRefObject,     // Enables access across machine boundaries.        
        ProxyContent.TransferInterface.IGetContent,
        System.IDisposable
    {
        #region Constructor Methods

        /// <summary>
        /// Initializes a new instance of the GetUtil class.
        /// </summary>
        public GetUtil()
        {
            // This turns on automatic re-sign-in for the web-service layer, process-wide, every
            // time a proxy is constructed. It is set before any sign-in method runs.
            Conn.Utils.SyncWebService.AutoReSignIn = true;
        }

        /// <summary>
        /// Obtain the lifetime service object to control the lifetime policy 
        /// for this instance.  This object should be workable forever,
        /// we don't want remoting stuff to kill our object.
        /// </summary>
        /// <returns>
        /// An object of type System.Runtime.Remoting.Lifetime.ILease used 
        /// to control the lifetime policy for this instance.
        /// </returns>
        public override object InitializeLifetimeService()
        {
            // A null lease gives the remoted object an unlimited lifetime. The object is then kept
            // until the hosting process ends, not collected when a lease expires.
            return null;
        }

        #endregion Constructor Methods

        #region IDispose

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only the security context reference is dropped. No sign-out call is made, and after
            // this any service call on this object passes a null context.
            this.m_secCtxt = null;
        }

        #endregion IDispose

        #region Attributes

        /// <summary>
        /// Partition tag for this server release. It is used to filter library listings and is
        /// stamped on every library this proxy creates.
        /// </summary>
        internal const string CURRENT_PARTITION = "AI2012";

        /// <summary>
        /// Gets the name of the current partition.
        /// </summary>
        public string GetCurPartition()
        {
            return CURRENT_PARTITION;
        }

        #endregion Attributes

        #region Security Methods

        /// <summary>
        /// Holds the session from the most recent sign-in method and is passed to every service
        /// call. Until one of the sign-in methods succeeds it is null. A later sign-in replaces it.
        /// </summary>
        protected Conn.Utils.SecurityContext m_secCtxt;

        /// <summary>
        /// Signs caller into the service
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="userPassword">User's password</param>
        /// <param name="knowledgeVault">Knowledge Vault</param>
        /// <param name="remoteHost">Remote host</param>
        public void SignIn(string userName,
            string userPassword,
            string knowledgeVault,
            string remoteHost)
        {
            try
            {
                // Discovery runs before the credential sign-in, and both are inside the try. A
                // failure in either step reaches the caller as the wrapped SOAP exception.
                Conn.Security.SecurityServiceMethods.Discover(
                    remoteHost);
                this.m_secCtxt =
                    Conn.Security.SecurityServiceMethods.SignIn(
                    userName,
                    userPassword,
                    knowledgeVault,
                    remoteHost);
            }
            catch (Exception e)
            {
                // Exceptions are rewrapped so that remoting clients receive them in the SOAP
                // exception form.
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Sign caller into the service anonymously.
        /// </summary>
        /// <param name="remoteHost">Remote host</param>
        public void AnoymousSignIn(string remoteHost)
        {
            // Unlike the other sign-in methods, this has no try/catch, so any failure propagates
            // unwrapped.
            this.m_secCtxt = Conn.Utils.SecurityContext.GetAnonymousSecurityContext(
                remoteHost);
        }

        /// <summary>
        /// Signs the caller into the service using native Windows Authentication.
        /// </summary>
        /// <param name="knowledgeVault">Knowledge Vault</param>
        /// <param name="remoteHost">Remote host</param>
        public void WASignIn(string knowledgeVault, string remoteHost)
        {
            try
            {
                // Discovery errors go through their own handler in WADiscover. What that handler
                // returns is then caught below and wrapped again as a SOAP exception.
                this.WADiscover(remoteHost);
                this.m_secCtxt = Conn.WinAuth.WinAuthServiceMethods.SignIn(
                    knowledgeVault, remoteHost);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Discovers for Win Auth
        /// </summary>
        /// <param name="remoteHost"></param>
        private void WADiscover(string remoteHost)
        {
            try
            {
                Conn.WinAuth.WinAuthServiceMethods.Discover(remoteHost);
            }
            catch (Exception e)
            {
                // Discovery failures are converted by a dedicated handler with the flag true,
                // instead of the general SOAP wrapper.
                throw ProxyExceptionUtil.DiscoverWebExHandler(e, true);
            }
        }

        #endregion Security Methods

        #region Library Methods

        /// <summary>
        /// Gets all libraries on the server.
        /// </summary>
        /// <returns>Array of all libraries</returns>
        public ProxyContent.KnowledgeLibrary.KnowledgeLibrary[] GetAllLibraries()
        {
            try
            {
                Conn.KnowledgeLibrary.KnowledgeLibraryServiceProxy.KnowledgeLibrary[] ptr =
                    Conn.KnowledgeLibrary.KnowledgeLibraryServiceMethods.GetAllKnowledgeLibraries(
                    this.m_secCtxt);
                return Conversion.ServerToClient(ptr);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Gets all the libraries registered under the 
        /// current partition.
        /// </summary>
        /// <returns>An array of libraries</returns>
        public ProxyContent.KnowledgeLibrary.KnowledgeLibrary[] GetLibrariesByCurPartition()
        {
            try
            {
                Conn.KnowledgeLibrary.KnowledgeLibraryServiceProxy.KnowledgeLibrary[] ptr =
                    Conn.KnowledgeLibrary.KnowledgeLibraryServiceMethods.FindKnowledgeLibrariesByPartitionId(
                    this.m_secCtxt,
                    CURRENT_PARTITION);
                return Conversion.ServerToClient(ptr);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Gets the specified library's information.
        /// </summary>
        /// <param name="libName">Library's name</param>
        /// <returns>The library's information</returns>
        public ProxyContent.Content.LibraryInfo GetLibraryInfo(string libName)
        {
            // A null or empty name returns a default LibraryInfo without contacting the server.
            // Callers get an empty object, never an exception, for a missing name.
            if (string.IsNullOrEmpty(libName))
            {
                return new ProxyContent.Content.LibraryInfo();
            }

            // This is declared outside the try but is only used inside it.
            Conn.Content.ContentServiceProxy.LibraryInfo ptr = null;
            try
            {
                ptr = Conn.Content.ContentServiceMethods.GetLibraryInfo(
                    this.m_secCtxt, libName);
                ProxyContent.Content.LibraryInfo libraryInfo = Conversion.ServerToClient(ptr);
                return libraryInfo;
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Gets the table of contents for the given 
        /// content library.  Only updated categories are 
        /// returned.
        /// </summary>
        /// <param name="libName">The library's name</param>
        /// <param name="lang">Locale (language)</param>
        /// <returns>The library's table of contents</returns>
        public ProxyContent.Content.TableOfContents GetTOC(string libName, string lang)
        {
            try
            {
                Conn.Content.ContentServiceProxy.TableOfContents ptr =
                    Conn.Content.ContentServiceMethods.GetTableOfContents2(
                    this.m_secCtxt,
                    libName,
                    lang);
                ProxyContent.Content.TableOfContents tableOfContents =
                    Conversion.ServerToClient(ptr);
                return tableOfContents;
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Library Methods

        #region Category Methods

        /// <summary>
        /// Gets a list of category domains in the given library.
        /// </summary>
        /// <param name="libName">Library's name</param>
        public ProxyContent.Content.Domain[] GetCategoryDomains(string libName)
        {
            try
            {
                Conn.Content.ContentServiceProxy.Domain[] ptr =
                    Conn.Content.ContentServiceMethods.GetCategoryDomains(
                    this.m_secCtxt,
                    libName);
                return Conversion.ServerToClient(ptr);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Gets the valid categories under the given library.
        /// </summary>
        /// <param name="libName">Library name</param>
        /// <param name="domainName">Domain name</param>
        /// <param name="lang">Locale (language)</param>
        /// <returns>Array of valid categories</returns>
        public ProxyContent.Content.Category[] GetCategories(string libName,
            string domainName, string lang)
        {
            try
            {
                Conn.Content.ContentServiceProxy.Category[] ptr =
                    Conn.Content.ContentServiceMethods.GetCategories(
                    this.m_secCtxt,
                    libName,
                    domainName,
                    lang);
                return Conversion.ServerToClient(ptr);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Category Methods

        #region Family Methods

        /// <summary>
        /// Retrieves the list of aspects associated with the given family.
        /// Deleted aspects will be included in the list.
        /// </summary>
        /// <param name="libName">The name of the library to query.</param>
        /// <param name="familyId">The Guid for the particular family.</param>
        /// <param name="aspectData">Aspect data retrieved.</param>
        /// <returns>An array of matching FamilyAspect records.</returns>
        public ProxyContent.Content.FamilyAspect[] GetAllFamilyAspects(string libName,
            Guid familyId, out byte[][] aspectData)
        {
            try
            {
                Conn.Content.ContentServiceProxy.FamilyAspect[] ptr =
                    Conn.Content.ContentServiceMethods.GetAllFamilyAspects(
                    this.m_secCtxt,
                    libName,
                    familyId,
                    out aspectData);
                return Conversion.ServerToClient(ptr);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Finds family based on GUID.
        /// </summary>
        /// <param name="libName">Library name</param>
        /// <param name="familyId">Family GUID</param>
        /// <returns></returns>
        public ProxyContent.Content.Family GetFamilyByGuid(string libName,
            System.Guid familyId)
        {
            try
            {
                Conn.Content.ContentServiceProxy.Family ptr =
                    Conn.Content.ContentServiceMethods.GetFamilyByMoniker(
                    this.m_secCtxt,
                    libName,
                    familyId);
                ProxyContent.Content.Family family = Conversion.ServerToClient(ptr);
                return family;
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Retrieves the designated Family Aspect for a given family.
        /// </summary>
        /// <param name="libName">The name of the library to query.</param>
        /// <param name="familyId">The Guid for the particular family.</param>
        /// <param name="aspectName">The class name of the aspect desired.</param>
        /// <param name="index">The aspect class index.</param>
        /// <param name="aspectData">Returns the actual aspect blob.</param>
        public ProxyContent.Content.FamilyAspect GetFamilyAspect(string libName,
            Guid familyId, string aspectName, string index, out byte[] aspectData)
        {
            try
            {
                Conn.Content.ContentServiceProxy.FamilyAspect ptr =
                    Conn.Content.ContentServiceMethods.GetFamilyAspect(
                    this.m_secCtxt,
                    libName,
                    familyId,
                    aspectName,
                    index,
                    out aspectData);
                ProxyContent.Content.FamilyAspect familyAspect = Conversion.ServerToClient(ptr);
                return familyAspect;
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Family Methods

        public bool IsUnmigratedLegacyLibrary(string libName)
        {
            // This always reports false for any name; the server is never queried.
            return false;
        }
    }


    /// <summary>
    /// Set Util Class
    /// </summary>
    public class SetUtil :
        GetUtil,
        ProxyContent.TransferInterface.ISetContent
    {
        #region Definitions

        /// <summary>
        /// These values are matched against Permis.Id and cast to long for the comparison. Changing
        /// a value changes which server permission IsCCAdmin requires.
        /// </summary>
        public enum VSAdminPermission : long
        {
            eLibraryInfoUpdate = 69,
            eContentPublish = 72,
            eContentCategoryAdd = 73,
            eLibraryCreate = 96,
            eLibraryDelete = 97
        }

        #endregion Definitions

        #region Constructors

        /// <summary>
        /// Instantiates a new SetUtil.
        /// </summary>
        public SetUtil()
        {
        }

        #endregion Constructors

        #region Permissions

        /// <summary>
        /// Determines the current user has permissions as CCAdmin
        /// </summary>
        public bool IsCCAdmin()
        {
            try
            {
                // The query is for the signed-in user's own id, taken from the current security
                // context.
                Permis[] permissions = Conn.Admin.AdminServiceMethods.GetPermissionsByUserId(
                    this.m_secCtxt,
                    this.m_secCtxt.UserID);

                // Counts down from the five admin permission ids; reaching zero means every one of
                // them was seen. Each entry that matches any of the five decrements once, so a
                // list that repeats one id could also reach zero.
                int foundCount = 5;
                foreach (Permis permission in
                    permissions)
                {
                    if (permission.Id == (long)VSAdminPermission.eLibraryInfoUpdate ||
                        permission.Id == (long)VSAdminPermission.eContentCategoryAdd ||
                        permission.Id == (long)VSAdminPermission.eContentPublish ||
                        permission.Id == (long)VSAdminPermission.eLibraryCreate ||
                        permission.Id == (long)VSAdminPermission.eLibraryDelete)
                    {
                        foundCount--;
                    }
                    // Checked inside the loop so the scan stops as soon as the fifth match is
                    // seen. If the list ends before the count hits zero, the method falls through
                    // to false.
                    if (foundCount == 0)
                    {
                        return true;
                    }
                }
            }
            catch { }
            // Any failure returns false instead of an error, including a failed permission query
            // and a null security context before sign-in. Callers cannot tell "not an admin" from
            // "could not check".
            return false;
        }

        #endregion Permissions

        #region Library Methods

        /// <summary>
        /// Creates a new library on the server.
        /// </summary>
        /// <param name="libName">Specifies the name of the new library to be created. 
        /// Note that each library must have a unique name.</param>
        /// <param name="libGuid">A Guid that identifies the new library.  Must be unique.</param>
        public void CreateLibrary(string libName, System.Guid libGuid)
        {
            try
            {
                // New libraries are always created under CURRENT_PARTITION. This lets
                // GetLibrariesByCurPartition list them.
                Conn.KnowledgeLibrary.KnowledgeLibraryServiceMethods.AddKnowledgeLibrary(
                    this.m_secCtxt,
                    libName,
                    libGuid,
                    CURRENT_PARTITION);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Deletes the specified library from the server.
        /// </summary>
        /// <param name="libName">Name of the library to delete</param>
        public void DeleteLibrary(string libName)
        {
            try
            {
                Conn.KnowledgeLibrary.KnowledgeLibraryServiceMethods.DeleteLibraryByName(
                    this.m_secCtxt,
                    libName);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Library Methods

        #region Category Methods

        /// <summary>
        /// Adds a new category domain.
        /// </summary>
        /// <param name="libName">Library's Name</param>
        public void AddCategoryDomain(string libName, sDomain domain)
        {
            try
            {
                // The service takes the inverse of the domain's visibility, so a visible domain is
                // sent as false and a hidden one as true. Removing the negation would flip the
                // visibility of every new domain.
                Conn.Content.ContentServiceMethods.AddCategoryDomain(
                    this.m_secCtxt,
                    libName,
                    domain.Name,
                    !domain.IsVisible);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// None XML-consuming clients can use this method 
        /// to create or update categories.
        /// </summary>
        /// <param name="libName">Name of the library</param>
        /// <param name="categories">List of Categories</param>
        /// <param name="domainName">Category Domain</param>
        public void AddCategories(string libName,
            ProxyContent.Content.Category[] categories, string domainName)
        {
            try
            {
                Conn.Content.ContentServiceMethods.AddCategories(
                    this.m_secCtxt,
                    libName,
                    domainName,
                    Conversion.ClientToServer(categories));
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Category Methods

        #region Family Methods

        /// <summary>
        /// Adds a new family to a library.
        /// </summary>
        /// <param name="libName">The name of the library to query.</param>
        /// <param name="lang">Locale Code</param>
        /// <param name="familyId">The Guid for the particular family, assigned by the client.</param>
        /// <param name="srcLibraryId">The id of the source library if this family was copied from another library.</param>
        /// <param name="srcFamilyId">The Guid of the family in the source library if it was copied.</param>
        /// <param name="srcRevisionId">The Guid of the revision of the source family that was copied.</param>
        /// <param name="srcActive">True if the source revision of the family is still active, false otherwise.</param>
        /// <param name="aspects">An array of FamilyAspect records describing each aspect of the family.</param>
        /// <param name="aspectBlobs">An array containing the aspects data.</param>
        public void AddFamily(string libName, string lang, Guid familyId,
            Guid srcLibraryId, Guid srcFamilyId, Guid srcRevisionId, bool srcActive,
            ProxyContent.Content.FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
            try
            {
                // This always uses the copy-from-library service call, even for families that were
                // not copied. The source ids are passed through unchanged.
                Conn.Content.ContentServiceMethods.AddFamilyFromLibrary(
                    this.m_secCtxt,
                    libName,
                    lang,
                    familyId,
                    srcLibraryId,
                    srcFamilyId,
                    srcRevisionId,
                    srcActive,
                    Conversion.ClientToServer(aspects),
                    aspectBlobs);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Family Methods

        #region Library Info updates

        /// <summary>
        /// Updates information about an existing library 
        /// on the server.
        /// </summary>
        /// <param name="libName">The library name.</param>
        /// <param name="info">The LibraryInfo object describing the library.</param>
        public void UpdateLibraryInfo(string libName,
            ProxyContent.Content.LibraryInfo info)
        {
            try
            {
                Conn.Content.ContentServiceMethods.UpdateLibraryInfo(
                    this.m_secCtxt,
                    libName,
                    Conversion.ClientToServer(info));

                // The effective partition id is sent in a second call after the general info
                // update. If this call fails, the first update has already been applied, and the
                // caller sees the wrapped exception.
                Conn.Content.ContentServiceMethods.UpdateLibraryEffecPartitionId(
                    this.m_secCtxt,
                    libName,
                    info.EffectivePartitionId);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion Library Info updates

        #region UpdateDerivedFamilyLink

        /// <summary>
        /// Updates the source and potentially bump the revision if the source 
        /// library is the same library and the same family.
        /// This is used at the publishing wizard.
        /// </summary>
        /// <param name="libName">Library's Name</param>
        /// <param name="FamilyId">Family's id</param>
        /// <param name="srcLibraryId">Source Library's id</param>
        /// <param name="srcRevisionId">Source Revision's id</param>
        /// <param name="active">Active in source library</param>
        public void UpdateDerivedFamilyLink(string libName, Guid FamilyId,
            long srcLibraryId, Guid srcRevisionId, bool active)
        {
            try
            {
                // The service variant used here may bump the family revision, as described in the
                // summary above.
                Conn.Content.ContentServiceMethods.UpdateDerivedFamilyLink_BumpRevision(
                    this.m_secCtxt,
                    libName,
                    FamilyId,
                    srcLibraryId,
                    srcRevisionId,
                    active);
            }
            catch (Exception e)
            {
                throw ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        #endregion UpdateDerivedFamilyLink
    }
}
