/*
 * Serves content and knowledge-library queries to remoting clients. A caller first signs in by one
 * of three routes, which stores a security context, and each later query passes that context to a
 * static service method and returns its result converted by Conversion.ServerToClient. Failures in
 * signing in and querying are rethrown as exceptions built by ProxyExceptionUtil. The object is
 * kept alive indefinitely by its lease override and holds its context until Dispose clears it.
 */
using System;

using Connectivity.Proxies.Content;
using ContentSvcProxy = Connectivity.Proxies.Content.ContentServiceProxy;
using KnowledgeLibrarySvcProxy = Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy;

using Connectivity.Proxies.Utils;

using Connectivity.Proxies.KnowledgeLibrary;
using Connectivity.Proxies.Security;
using Connectivity.Proxies.WinAuth;

namespace RCServerProxies2011
{
    public class GetUtil : MarshalByRefObject, ProxyContent.TransferInterface.IGetContent, IDisposable
    {
        /// <summary>
        /// Single partition id used both by GetCurPartition and as the filter in
        /// GetLibrariesByCurPartition; changing it changes what that query returns.
        /// </summary>
        internal const string CURRENT_PARTITION = "AI2011";

        /// <summary>
        /// The flag is set through the type name, so it is shared: creating any instance turns it
        /// on for every user of that type in the process.
        /// </summary>
        public GetUtil()
        {
            // automatically call sign in if security context is signed out
            SyncWebService.AutoReSignIn = true;
        }

        /// <summary>
        /// This Remote Object need to live forever.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // A null lease tells .NET remoting never to expire this object, so clients can keep
            // calling it for the life of the host.
            return null;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the context reference; later queries pass null as the context until a
            // sign-in method runs again.
            m_secCtxt = null;
        }

        #endregion

        public void SignIn(string userName, string userPassword, string knowledgeVault, string remoteHost)
        {
            try
            {
                // Discovery must run before sign-in; an exception from either is wrapped, and on
                // failure m_secCtxt keeps whatever it held before.
                SecurityServiceMethods.Discover(remoteHost);

                m_secCtxt = Connectivity.Proxies.Security.SecurityServiceMethods.SignIn(
                    userName, userPassword, knowledgeVault, remoteHost);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public void AnoymousSignIn(string remoteHost)
        {
            // No try/catch here, so an exception from creating the anonymous context reaches the
            // caller unwrapped; the previous context is replaced only on success.
            m_secCtxt = SecurityContext.GetAnonymousSecurityContext(remoteHost);
        }

        public void WASignIn(string knowledgeVault, string remoteHost)
        {
            try
            {
                // A discovery failure is first turned into an exception by DiscoverWebExHandler
                // inside WADiscover, then caught here and passed through GetWrappedSoapException
                // as well.
                WADiscover(remoteHost);
                m_secCtxt = WinAuthServiceMethods.SignIn(knowledgeVault, remoteHost);
            }
            catch (Exception e)
            {

                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        private void WADiscover(string remoteHost)
        {
            try
            {
                WinAuthServiceMethods.Discover(remoteHost);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.DiscoverWebExHandler(e, true);
            }
        }

        /// <summary>
        /// Get Current Partition Id.
        /// </summary>
        /// <returns></returns>
        public string GetCurPartition()
        {
            return CURRENT_PARTITION;
        }

        /// <summary>
        /// Read by every query without a check; set by SignIn, AnoymousSignIn or WASignIn, so
        /// queries made before sign-in or after Dispose pass null to the service.
        /// </summary>
        protected SecurityContext m_secCtxt;

        public ProxyContent.KnowledgeLibrary.KnowledgeLibrary[] GetAllLibraries()
        {
            try
            {
                KnowledgeLibrarySvcProxy.KnowledgeLibrary[] libs = KnowledgeLibraryServiceMethods.GetAllKnowledgeLibraries(m_secCtxt);

                // Conversion drops libraries with empty names, so the result can hold fewer
                // entries than the service returned.
                return Conversion.ServerToClient(libs);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Get All libraries visibile to current partition.
        /// </summary>
        /// <returns></returns>
        public ProxyContent.KnowledgeLibrary.KnowledgeLibrary[] GetLibrariesByCurPartition()
        {
            try
            {
                // Filters on the service side by CURRENT_PARTITION, then the same empty-name
                // filtering applies through Conversion.
                KnowledgeLibrarySvcProxy.KnowledgeLibrary[] libs = KnowledgeLibraryServiceMethods.FindKnowledgeLibrariesByPartitionId(m_secCtxt, CURRENT_PARTITION);

                return Conversion.ServerToClient(libs);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        /// <summary>
        /// Get library info, including the effective partition.
        /// </summary>
        /// <param name="libName"></param>
        /// <returns></returns>
        public ProxyContent.Content.LibraryInfo GetLibraryInfo(string libName)
        {
            // A null or empty name returns a LibraryInfo with default fields without calling the
            // service, so callers get an object rather than null or an exception.
            if( string.IsNullOrEmpty(libName) ) return new ProxyContent.Content.LibraryInfo();

            ContentSvcProxy.LibraryInfo serverLI = null;
            try
            {
                serverLI = ContentServiceMethods.GetLibraryInfo(m_secCtxt, libName);

                return Conversion.ServerToClient(serverLI);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.TableOfContents GetTOC(string libName, string lang)
        {
            try
            {
                // One ServerToClient call converts the whole table of contents, including nested
                // categories and parameters.
                ContentSvcProxy.TableOfContents serverTOC = ContentServiceMethods.GetTableOfContents2(m_secCtxt, libName, lang);

                return Conversion.ServerToClient(serverTOC);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.Domain[] GetCategoryDomains(string libName)
        {
            try
            {
                ContentSvcProxy.Domain[] doms = ContentServiceMethods.GetCategoryDomains(m_secCtxt, libName);

                return Conversion.ServerToClient(doms);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.Category[] GetCategories(string libName, string domainName, string lang)
        {
            try
            {
                ContentSvcProxy.Category[] cats = ContentServiceMethods.GetCategories(m_secCtxt, libName, domainName, lang);

                return Conversion.ServerToClient(cats);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.FamilyAspect[] GetAllFamilyAspects(string libName, Guid familyId, out byte[][] aspectData)
        {
            try
            {
                // The service fills aspectData directly through the out parameter; only the aspect
                // descriptors pass through Conversion.
                ProxyContent.Content.FamilyAspect[] aspects = Conversion.ServerToClient(ContentServiceMethods.GetAllFamilyAspects(m_secCtxt, libName, familyId, out aspectData));

                return aspects;
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.Family GetFamilyByGuid(string libName, Guid familyId)
        {
            try
            {
                // The Guid is used as the family moniker, and Conversion copies the returned
                // Moniker back into FamilyId.
                ContentSvcProxy.Family f = ContentServiceMethods.GetFamilyByMoniker(m_secCtxt, libName, familyId);
                return Conversion.ServerToClient(f);
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public ProxyContent.Content.FamilyAspect GetFamilyAspect(string libName, Guid familyId, string aspectName, string index, out byte[] aspectData)
        {
            try
            {
                // Single-aspect form of GetAllFamilyAspects, selected by aspectName and index,
                // with its bytes returned through aspectData.
                ProxyContent.Content.FamilyAspect aspect = Conversion.ServerToClient(ContentServiceMethods.GetFamilyAspect(m_secCtxt,
                    libName, familyId, aspectName, index, out aspectData));

                return aspect;
            }
            catch (Exception e)
            {
                throw ProxyContent.ProxyExceptionUtil.GetWrappedSoapException(e);
            }
        }

        public bool IsUnmigratedLegacyLibrary(string libName)
        {
            // Returns false for every name without calling the service.
            return false;
        }
    }
}
