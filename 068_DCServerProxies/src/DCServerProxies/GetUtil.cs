namespace DCServerProxies
{
    using System;
    using System.Collections;
    using Connectivity.Core.Security;
    using Connectivity.Core.Services;
    using Conn_Content = Connectivity.Content.Objects;
    using Proxy_Content = ProxyContent.Content;
    using Proxy_Kn = ProxyContent.KnowledgeLibrary;
    using TransferInterface = ProxyContent.TransferInterface;

    public class GetUtil : MarshalByRefObject, TransferInterface.IGetContent, IDisposable
    {
        internal const string CURRENT_PARTITION = "AI2013";
        
        protected string m_DCDBLocation;

        public GetUtil()
        {
        }

        #region interface implements
        // This method is important to be overriden so as being perpetual
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
        
        }

        protected static KnowledgeLibraryService KnowledgeLibService
        {
            get
            {
                KnowledgeLibraryService svc = new KnowledgeLibraryService();
                return svc;
            }
        }

        protected static Connectivity.Content.Services.ContentService ContentService
        {
            get
            {
                Connectivity.Content.Services.ContentService svc = new Connectivity.Content.Services.ContentService();
                return svc;
            }
        }

        #endregion

        /// <summary>
        /// must be invoked before using <paramref name="SystemPrincipal"/>
        /// else SysPrincipal wont work as DCDBLocation wont be initialized
        /// </summary>
        protected void InitDBLocation()
        {
            if ((SystemPrincipal.CurrentPrincipal) == null)
            {
                Connectivity.Core.Security.SystemPrincipal.Assign();
            }
            Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.SetDBLocation(m_DCDBLocation);
        }

        /// <summary>
        /// Signin. Set DCDBLocation.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPassword"></param>
        /// <param name="dbLocation"></param>
        /// <param name="remoteHost"></param>
        public void SignIn(string userName, string userPassword, string dbLocation, string remoteHost)
        {
            // set this before all
            m_DCDBLocation = dbLocation;
        }

        /// <summary>
        /// Signin as an anoymous user.
        /// </summary>
        public void AnoymousSignIn(string dbLocation)
        {
        }

        /// <summary>
        /// Signin as an authenticated (forms) user. Not yet supported.
        /// </summary>
        public void WASignIn(string knowledgeVault, string remoteHost)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get partition ID
        /// </summary>
        /// <returns></returns>
        public string GetCurPartition()
        {
            return CURRENT_PARTITION;
        }
        #region knowledge library
        /// <summary>
        /// Get all libraries
        /// </summary>
        /// <returns></returns>
        public Proxy_Kn.KnowledgeLibrary[] GetAllLibraries()
        {
            InitDBLocation();
            ArrayList libs = KnowledgeLibService.GetAllKnowledgeLibraries();

            return Conversion.ServerToClient_KnowledgeLibrary(libs);
        }

        /// <summary>
        /// Get knowledge libraries by current partition
        /// Now it is obsolete because of no Partition support in new DB schema.
        /// </summary>
        /// <returns></returns>
        public Proxy_Kn.KnowledgeLibrary[] GetLibrariesByCurPartition()
        {
            return GetAllLibraries();
        }
        #endregion

        #region content correlative

        /// <summary>
        /// Get library info
        /// </summary>
        /// <param name="libName"></param>
        /// <returns></returns>
        public Proxy_Content.LibraryInfo GetLibraryInfo(string libName)
        {
            if (string.IsNullOrEmpty(libName))
            {
                return new Proxy_Content.LibraryInfo();
            }

            Conn_Content.LibraryInfo li;
            Proxy_Content.LibraryInfo tmp;

            InitDBLocation();

            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                li = ContentService.GetLibraryInfo();
                tmp = Conversion.ServerToClient(li);
            }

            return tmp;
        }

        /// <summary>
        /// Get Toc
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="lang"></param>
        public Proxy_Content.TableOfContents GetTOC(string libName, string lang)
        {
            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                var tmp = ContentService.GetTableOfContents2(lang);
                return Conversion.ServerToClient(tmp);
            }
        }

        /// <summary>
        /// Get Domains by class
        /// only has categories
        /// </summary>
        /// <param name="libName"></param>
        /// <returns></returns>
        public Proxy_Content.Domain[] GetCategoryDomains(string libName)
        {
            Connectivity.Content.Objects.Domain[] domains;
            Proxy_Content.Domain[] tmp;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                domains = ContentService.GetCategoryDomains();
                tmp = Conversion.ServerToClient(domains);
            }

            return tmp;
        }

        /// <summary>
        /// Get Categories
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="domainName"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        public Proxy_Content.Category[] GetCategories(string libName, string domainName,
            string lang)
        {
            Conn_Content.CategoryList cats;
            Proxy_Content.Category[] tmp;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                cats = ContentService.GetCategories(domainName, lang);
                tmp = Conversion.ServerToClient(cats);
            }

            return tmp;
        }
        #endregion

        #region Family

        /// <summary>
        /// Get aspect.
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="familyId"></param>
        /// <param name="aspectData"></param>
        /// <returns></returns>
        public Proxy_Content.FamilyAspect[] GetAllFamilyAspects(string libName,
            Guid familyId, out byte[][] aspectData)
        {
            ArrayList aspArray;
            Proxy_Content.FamilyAspect[] tmp;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                aspArray = ContentService.GetAllFamilyAspects(familyId);
                tmp = Conversion.ServerToClient_FamilyAspect(aspArray, out aspectData);
            }

            return tmp;
        }

        /// <summary>
        /// Get family by Guid
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="familyId"></param>
        /// <returns></returns>
        public Proxy_Content.Family GetFamilyByGuid(string libName, Guid familyId)
        {
            Conn_Content.Family fml;
            Proxy_Content.Family tmp;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                fml = ContentService.GetFamilyByMoniker(familyId);
                tmp = Conversion.ServerToClient(fml);
            }

            return tmp;
        }

        /// <summary>
        /// Get aspect data by Family guid and AspectName
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="familyId"></param>
        /// <param name="aspectName">db store</param>
        /// <param name="index"></param>
        /// <param name="aspectData"></param>
        /// <returns></returns>
        public Proxy_Content.FamilyAspect GetFamilyAspect(string libName, Guid familyId,
            string aspectName, string index, out byte[] aspectData)
        {
            Conn_Content.FamilyAspect famAsp;
            Proxy_Content.FamilyAspect tmp;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                famAsp = ContentService.GetFamilyAspect(familyId, aspectName, index);
                tmp = Conversion.ServerToClient(famAsp, out aspectData);
            }

            return tmp;
        }
        #endregion
        /// <summary>
        /// Is an unmigrated legacy library.
        /// </summary>
        public bool IsUnmigratedLegacyLibrary(string libName)
        {
            int check;

            InitDBLocation();
            using (SystemPrincipal.Assign(
                SystemPrincipal.CurrentPrincipal.Token, m_DCDBLocation, libName))
            {
                bool result;

                check = ContentService.NeedsUpdate();
                
                result = ((check == 3) ? true : false); 

                return result;
            }
        }
    }
}
