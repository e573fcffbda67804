/*
 * Copies user content libraries from a source content store to a destination store, then repairs
 * the links between derived families. Callers first sign in to the source and the destination,
 * either a desktop database or a remote server; this loads a read plug-in into m_getUtil and a
 * write plug-in into m_setUtil. The selection, conflict and unselected-parent helpers then use
 * both stores to vet the library list. Run creates each library on the destination with its
 * category domains, categories and families, rewriting some family aspects on the way, and deletes
 * the library again when a step for it fails or the user confirms a cancel. Tables of contents are
 * cached per library name in m_tocStore and shared by Run, PostProcess and the parent search, and
 * GetUnselectedParents leaves in m_libNamesHaveUnselectedParent the names Run uses for its log
 * notes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;

using ProxyContent.TransferInterface;
using System.Collections;
using ProxyContent.Content;
using ProxyContent.KnowledgeLibrary;
using Connectivity.Library.Common.Resources;
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Information;

using System.Windows.Forms;
using ProxyContent;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TransferUtility
{
    /// <summary>
    /// Holds the source and destination plug-in connectors, which Dispose releases together with
    /// the log writer. The TOC cache is filled per library name and never cleared, so a later call
    /// on the same instance reuses the tables read earlier.
    /// </summary>
    public class TransferCommand : IDisposable
    {
        #region Inventor IPDs
        /// <summary>
        /// Library GUIDs, already in lower case, that IsStandardLib treats as standard libraries;
        /// these libraries are left out of the user-library lists and out of the parent search.
        /// </summary>
        private const string INVENTOR_ANSI       = "7c4b738e-bdd6-4b6b-8700-5bf288a284c0";
        private const string INVENTOR_DIN        = "8b22eb12-e4e8-449b-a97b-ae3d5bbbfd12";
        private const string INVENTOR_FEATURE    = "4367dfbc-f228-49f6-b4da-1a8b0df49d3f";
        private const string INVENTOR_GOST       = "5d735970-f300-11db-8314-0800200c9a66";
        private const string INVENTOR_ISO        = "2558d7ef-04ac-43eb-8a44-e3748e516d14";
        private const string INVENTOR_JISGB      = "42d3d0d7-3c4b-4ae9-970d-954ebb779482";
        private const string INVENTOR_OTHER      = "271cc27b-14af-45c8-8686-bc036143cde5";
        private const string INVENTOR_PARKER     = "e759e04d-3827-4431-81a2-046642bff133";
        private const string INVENTOR_RS         = "92f6856b-8619-4dbf-ac8b-636b5161eabb";
        private const string INVENTOR_SHEETMETAL = "0ec56ebe-3a6e-11dc-8314-0800200c9a66";
        private const string INVENTOR_MOLD       = "80c7fd87-89ed-408a-9a85-933a3cb4e779";

        /// <summary>
        /// Further standard-library GUIDs written in mixed case; the constructor lowers them before
        /// storing them, because IsStandardLib matches a lower-case string with the case-sensitive
        /// StringCollection.Contains.
        /// </summary>
        private const string AI2011_Fabrication1_ID = "8FA40FDC-75D4-4c22-9104-D854CF09723B";
        private const string AI2011_Fabrication2_ID = "D45C5F67-46A0-4f2e-A3EF-7F7F3130B8B7";
        private const string AI2011_Inventor_Mold_Imperial_ID = "51DD6D3F-F272-4019-A724-002BE458A6DE";
        private const string AI2011_Mold1_ID = "22C81190-8BBA-44ee-94BD-E4DFE60D0815";
        private const string AI2011_Mold2_ID = "512F8B67-01F6-4de7-9C9D-0E6CC2B64FB6";
        private const string AI2011_Mold3_ID = "E2F5326F-4072-4a1f-A5BE-45F21355A802";
        private const string AI2011_Mold4_ID = "AFD6180D-0689-4d61-95F6-459D69039D4F";
        private const string AI2011_Mold5_ID = "5330E3E0-9124-4a18-BF53-8508269BABB8";
        private const string AI2011_UnUsed1_ID = "8DF76750-F47F-4597-A1C0-B2F23C9C207D";
        private const string AI2011_UnUsed2_ID = "7318C5D6-5E21-47f6-B406-4F69255123F9";
        private const string AI2011_UnUsed3_ID = "65023749-DDC2-4ea3-8DBC-C8AE72A63163";
        private const string AI2011_UnUsed4_ID = "332F0E4A-8982-413f-BDA1-167D7CA0502D";
        private const string AI2011_UnUsed5_ID = "890026DB-E69C-4c39-A480-4C1F234C50FE";
        private const string AI2011_UnUsed6_ID = "B367F0DE-9AAE-4ca8-A80D-C7A502B258ED";
        private const string AI2011_UnUsed7_ID = "6EDBAB15-A4B5-40ce-B39B-72CB8A8AEC62";
        private const string AI2011_UnUsed8_ID = "FEAEF988-C066-47c6-92C7-D381FC4F9A47";
        private const string AI2011_UnUsed9_ID = "C909EEEA-1673-45d7-91CD-2B8F65A21952";


        #endregion
        #region Constants
        /// <summary>
        /// Matched, ignoring case, against both the display name and the product name of each
        /// product the server reports, to pick the version that decides which remote plug-in is
        /// loaded.
        /// </summary>
        private const string PRODUCT_KEYWORD = "Vault";

        /// <summary>
        /// Single note line written to the log for a library abandoned by a confirmed cancel.
        /// </summary>
        private const string LOG_CANCEL_LINE = "Library transfer canceled by user.";

        /// <summary>
        /// Aspect names compared case-insensitively in Run's aspect loop; PackageContainsAspect
        /// compares the ClientRevision and TransferWizardHelper names case-sensitively.
        /// </summary>
        private const string ASPECT_FAMINDEX = "FamilyIndex";
        private const string ASPECT_FAMPARAM = "FamilyParameters";
        private const string ASPECT_CLIENTREV = "ClientRevision";
        private const string ASPECT_TRAWIZHLP = "TransferWizardHelper";
        /// <summary>
        /// Root-element attribute names read by GetRevFromClientRevAspect: Run records the
        /// source-revision attribute of each derived family, and PostProcess compares it with the
        /// client-revision attribute of the parent family found on the destination.
        /// </summary>
        private const string ASPECT_ATTR_SRCREV = "SourceFamilyRevision";
        private const string ASPECT_ATTR_CLIREV = "ClientFamilyRevision";

        #endregion

        #region Private Fields
        /// <summary>
        /// Connector loaded with the read flag for the source side; LoadPlugin replaces it on each
        /// source sign-in and Dispose releases it.
        /// </summary>
        private ProxyContent.TransferInterface.DomainPlugConnector  m_domainPlugGet;
        /// <summary>
        /// Connector loaded with the write flag for the destination side.
        /// </summary>
        private ProxyContent.TransferInterface.DomainPlugConnector  m_domainPlugSet;
        /// <summary>
        /// Content interfaces taken from the connectors; m_setUtil is both the destination writer
        /// and, through GetUserLibs and GetUserLibsInfo, a reader of destination libraries.
        /// </summary>
        private ProxyContent.TransferInterface.IGetContent          m_getUtil;
        private ProxyContent.TransferInterface.ISetContent          m_setUtil;
        private StringCollection                                    m_standardLibs;
        /// <summary>
        /// Table-of-contents cache keyed by library name only; the language is not part of the key
        /// and null results are not stored.
        /// </summary>
        private Dictionary<string, TableOfContents>                 m_tocStore = new Dictionary<string, TableOfContents>();
        private StringCollection                                    m_selectedLibNames = new StringCollection();
        /// <summary>
        /// Selected library names that GetUnselectedParents found to derive from an unselected
        /// library; Run adds a note line to the log entry of each of them.
        /// </summary>
        private StringCollection                                    m_libNamesHaveUnselectedParent = new StringCollection();
        private ResourceManagerUtil                                 m_res = new ResourceManagerUtil();
        private bool                                                migrationProc = false;
        private LogUtil                                             m_logUtil;
        /// <summary>
        /// Static, so the product list from the last remote server queried is shared by all
        /// instances and exposed through HostProducts.
        /// </summary>
        private static Product[]                                    m_hostProducts;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the standard-library list, opens the log and sets the content language; it needs
        /// no connection, since the plug-ins are loaded later by the sign-in methods.
        /// </summary>
        public TransferCommand(string invVersion, string logFileName)
        {
            m_standardLibs = new StringCollection();
            m_standardLibs.Add(INVENTOR_ANSI);
            m_standardLibs.Add(INVENTOR_DIN);
            m_standardLibs.Add(INVENTOR_FEATURE);
            m_standardLibs.Add(INVENTOR_GOST);
            m_standardLibs.Add(INVENTOR_ISO);
            m_standardLibs.Add(INVENTOR_JISGB);
            m_standardLibs.Add(INVENTOR_OTHER);
            m_standardLibs.Add(INVENTOR_PARKER);
            m_standardLibs.Add(INVENTOR_RS);
            m_standardLibs.Add(INVENTOR_SHEETMETAL);
            m_standardLibs.Add(INVENTOR_MOLD);


            m_standardLibs.Add(AI2011_Fabrication1_ID.ToLower());
            m_standardLibs.Add(AI2011_Fabrication2_ID.ToLower());
            m_standardLibs.Add(AI2011_Inventor_Mold_Imperial_ID.ToLower());
            m_standardLibs.Add(AI2011_Mold1_ID.ToLower());
            m_standardLibs.Add(AI2011_Mold2_ID.ToLower());
            m_standardLibs.Add(AI2011_Mold3_ID.ToLower());
            m_standardLibs.Add(AI2011_Mold4_ID.ToLower());
            m_standardLibs.Add(AI2011_Mold5_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed1_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed2_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed3_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed4_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed5_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed6_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed7_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed8_ID.ToLower());
            m_standardLibs.Add(AI2011_UnUsed9_ID.ToLower());

            // logFileName is used as a format string whose {0} receives the current time as
            // ddMMyyHHmmss, so a pattern such as TransferLog_{0}.txt yields TransferLog_ followed
            // by twelve digits; a pattern without {0} is used unchanged.
            string str = string.Format(logFileName, DateTime.Now.ToString("ddMMyyHHmmss"));
            m_logUtil = new LogUtil(str, invVersion);

            // DEFAULTLANGUAGE is static, so this replaces the language for every instance, not
            // only this one.
            DEFAULTLANGUAGE = Connectivity.Library.Common.ContentCenter.Objects.InvAppWrapper.CCLanguage;
        }

        /// <summary>
        /// Releases both connectors and the log writer, swallowing any exception from these calls
        /// so disposal does not throw; the connector fields are cleared in finally, so a second
        /// call skips them, while the log writer reference is kept and disposed again.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_domainPlugGet != null)
                    m_domainPlugGet.Dispose();

                if (m_domainPlugSet != null)
                    m_domainPlugSet.Dispose();

                if (m_logUtil != null)
                    m_logUtil.Dispose();
            }
            catch { }
            finally
            {
                m_domainPlugGet = null;
                m_domainPlugSet = null;
            }
        }
        #endregion

        #region Public Fields
        public bool MigrationProc
        {
            get { return migrationProc; }
            set { migrationProc = value; }
        }

        /// <summary>
        /// Products returned by the most recent remote version lookup; null until a remote sign-in
        /// or HasMigratableRCServer has run GetRCServerVersion.
        /// </summary>
        public static Product[] HostProducts
        {
            get
            {
                return m_hostProducts;
            }
        }

        #endregion

        #region Log Type

        /// <summary>
        /// Selects how LoadPlugin reaches a store: desktop access uses an empty server version,
        /// remote access queries the server first.
        /// </summary>
        public enum ProxyType
        {
            eDesktopAccess = 0,
            eRemoteAccess = 1
        }

        /// <summary>
        /// Picks the side a sign-in applies to; GetIGetContent maps eSource to m_getUtil and
        /// eDestination to m_setUtil.
        /// </summary>
        public enum Target
        {
            eSource = 0,
            eDestination = 1
        }

        /// <summary>
        /// Passed to the error dialog and the log to say which step of a library failed; eUnknown
        /// marks errors raised outside the wrapped steps of Run.
        /// </summary>
        public enum TransferState
        {
            eCreateLibrary,
            eDeleteLibrary,
            eTransferCategory,
            eTransferFamily,
            eUnknown
        }

        /// <summary>
        /// Language used for TOC and category requests and for AddFamily; the constructor replaces
        /// this default.
        /// </summary>
        private static string DEFAULTLANGUAGE = "en-US";
        #endregion

        /// <summary>
        /// make a remoting connection to the specified server anonymously.
        /// </summary>
        public void SignInRCAnonymous(Target target, string hostName)
        {
            // add target information to logger
            m_logUtil.SetSrcDestLocationByType(target, LogUtil.SrcDestType.eRC, hostName);

            // The plug-in must be loaded first because it sets the field that GetIGetContent
            // returns; unlike SignInRC, this path makes no administrator check on the destination.
            LoadPlugin(target, ProxyType.eRemoteAccess, hostName);
            GetIGetContent(target).AnoymousSignIn(hostName);
        }

        public void SignInRC(Target target, string userName, string password, string knowledgeVault, string hostName, bool isWA)
        {
            // add target information to logger
            m_logUtil.SetSrcDestLocationByType(target, LogUtil.SrcDestType.eRC, hostName);

            // Loading the plug-in runs server discovery and the version lookup, so an unreachable
            // host or a server without the product fails here, before the sign-in call below.
            LoadPlugin(target, ProxyType.eRemoteAccess, hostName);

            // "knowledgeVault" really means file store space, "hostName" is the web service url
            if (isWA)
            {
                GetIGetContent(target).WASignIn(knowledgeVault, hostName);
            }
            else
            {
                GetIGetContent(target).SignIn(userName, password, knowledgeVault, hostName);
            }

            // verify if the use signed in with CC administrator account
            if ((target == Target.eDestination) && (m_setUtil != null))
            {
                // The destination field holds an ISetContent, so the cast recovers the writer
                // interface; an account without content center administrator rights aborts with
                // TU.InvalidCCAdmin, although the plug-in stays loaded.
                ISetContent setUtil = (ISetContent)GetIGetContent(target);
                if (!setUtil.IsCCAdmin())
                    throw new ProxyContent.TUGeneralException("TU.InvalidCCAdmin");
            }
        }

        /// <summary>
        /// set up a desktop connection to the desktop content site.
        /// </summary>
        public void SignInDC(Target target, string dbLocation)
        {
            // add target information to logger
            m_logUtil.SetSrcDestLocationByType(target, LogUtil.SrcDestType.eDC, dbLocation);

            // Desktop access has no server to query, so the version is empty and the database
            // location goes in the store argument, with empty user, password and host.
            LoadPlugin(target, ProxyType.eDesktopAccess, dbLocation);
            GetIGetContent(target).SignIn(string.Empty, string.Empty, dbLocation, string.Empty);
        }

        /// <summary>
        /// Returns the destination writer typed as a reader, so sign-in can use one call for both
        /// sides; any other target yields null.
        /// </summary>
        private IGetContent GetIGetContent(Target target)
        {
            switch (target)
            {
                case Target.eSource:
                    return this.m_getUtil;
                case Target.eDestination:
                    return this.m_setUtil;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The source side is loaded with the read flag and the destination with the write flag;
        /// each call replaces the connector and content field for that side.
        /// </summary>
        private void LoadPlugin(Target target, ProxyType proxyType, string hostName)
        {
            string hostVer = DiscoverServerVersion(proxyType, hostName);

            switch (target)
            {
                case Target.eSource:
                    // The content interface is taken from the freshly loaded connector, so the
                    // sign-in that follows uses the plug-in matching the discovered version.
                    m_domainPlugGet = PluginManager.LoadPlugin(proxyType, hostVer, PluginManager.AdditionFlag.eRead);
                    this.m_getUtil = m_domainPlugGet.GetIGetContent();
                    break;
                case Target.eDestination:
                    m_domainPlugSet = PluginManager.LoadPlugin(proxyType, hostVer, PluginManager.AdditionFlag.eWrite);
                    this.m_setUtil = m_domainPlugSet.GetISetContent();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string for desktop access, the server's product version for remote
        /// access once discovery succeeds, and null for any other proxy type.
        /// </summary>
        private string DiscoverServerVersion(ProxyType proxyType, string hostName)
        {
            string retVer = null;

            switch (proxyType)
            {
                case ProxyType.eDesktopAccess:
                    retVer = string.Empty;
                    break;
                case ProxyType.eRemoteAccess:
                    DiscoverRCServer(hostName);
                    retVer = GetRCServerVersion(hostName);
                    break;
                default:
                    break;
            }

            return retVer;
        }

        /// <summary>
        /// Reports whether one plug-in can both read and write for this server's version; discovery
        /// and version errors propagate instead of yielding false.
        /// </summary>
        public bool HasMigratableRCServer(string hostName)
        {
            string retVer = DiscoverServerVersion(ProxyType.eRemoteAccess, hostName);
            return PluginManager.HasValidPlugin(ProxyType.eRemoteAccess, retVer,
                (PluginManager.AdditionFlag.eRead | PluginManager.AdditionFlag.eWrite));
        }

        /// <summary>
        /// Returns the version of the first product whose display name and product name both
        /// contain the keyword, ignoring case, and throws when none does; the full product list is
        /// stored in the static m_hostProducts in either case.
        /// </summary>
        private string GetRCServerVersion(string hostName)
        {
            //Get Web Service URL
            InformationServiceMethods.GetServerName(hostName);

            //Get Supported Products
            m_hostProducts = InformationServiceMethods.GetSupportedProducts(hostName);

            //Check for Whether Product Available or not
            foreach (Product prod in m_hostProducts)
            {
                // Both names must contain the keyword; a product whose display name contains it
                // but whose product name does not is skipped.
                if (prod.DisplayName.ToLower().Contains(PRODUCT_KEYWORD.ToLower()) && prod.ProductName.ToLower().Contains(PRODUCT_KEYWORD.ToLower()))
                    return prod.ProductVersion;
            }

            throw new Exception("Vault Product is not available!");
        }

        private void DiscoverRCServer(string hostName)
        {
            try
            {
                // Discovery errors are converted by ProxyExceptionUtil into the exception the
                // caller sees.
                InformationServiceMethods.Discover(hostName);
            }
            catch (Exception ex)
            {
                throw ProxyExceptionUtil.DiscoverWebExHandler(ex, false);
            }
        }

        #region Private Methods

        /// <summary>
        /// Maps a category and all its descendants to the domain of the root it was reached from,
        /// keyed by InternalName; a later category with the same key overwrites the earlier entry.
        /// For example, root R with child C and grandchild G under domain D maps R, C and G to D.
        /// </summary>
        private void MapCategoryDomain(Category cat, Domain domain, Hashtable catDomainMap)
        {
            if (cat == null)
                return;

            catDomainMap[cat.InternalName] = domain;

            if (cat.Subcategories == null)
                return;

            foreach (Category subCat in cat.Subcategories)
            {
                MapCategoryDomain(subCat, domain, catDomainMap);
            }
        }


        /// <summary>
        /// Removes the entries at the given indices from two parallel arrays and keeps the order of
        /// the rest; with five aspects and indices 1 and 3, both arrays become three long and hold
        /// the former entries 0, 2 and 4. Indices must be distinct and in range, and the aspect
        /// array must hold no nulls beforehand, since the new length is the old length minus the
        /// index count and every non-null entry is copied.
        /// </summary>
        private void DiscardFamilyAspect(ref FamilyAspect[] aspects, ref byte[][] aspectData, ArrayList indices)
        {
            int len = aspects.Length - indices.Count;
            FamilyAspect[] tempFamAspects = new FamilyAspect[len];
            byte[][] tempFamAspectsData = new byte[len][];

            // Nulling the entries first marks them, and the compaction loop below then skips them.
            for (int l = 0; l < indices.Count; l++)
            {
                int i = (int)indices[l];
                aspects[i] = null;
                aspectData[i] = null;
            }
            int j = 0;
            for (int k = 0; k < aspects.Length; k++)
            {
                if (aspects[k] != null)
                {
                    tempFamAspects[j] = aspects[k];
                    tempFamAspectsData[j] = aspectData[k];
                    j++;
                }
            }

            aspects = tempFamAspects;
            aspectData = tempFamAspectsData;
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// Transfers the libraries in list order and returns the counts and the outcome. When one
        /// library fails, the error is logged and the run goes on with the next library. A
        /// confirmed cancel ends the whole run at once and skips PostProcess. For each library the
        /// steps are: read the TOC and domains, create the library, add the domains and categories,
        /// add the families, then update the library information.
        /// </summary>
        public RunResult Run(IProgressingFormHandler form, List<LibraryInfo> libs)
        {
            // One-based position of the current library, shown in the library progress label.
            int progressValue = 1;
            RunResult result = new RunResult();
            result.Result = RunResult.TransferResult.eSuccess;
            result.LogFilePath = m_logUtil.LogFilePath;

            // Write the header info into the log file
            m_logUtil.WriteHeader();

            // Display progress
            int numTotal = libs.Count;
            result.NumTotal = numTotal;

            // Initialize status counters
            int numSuccess = 0;
            int numFailed = 0;

            // Store the changed family rev aspect information for later postprocessing
            Dictionary<string, Dictionary<Guid, string>> libDFCliRevAspMap = new Dictionary<string, Dictionary<Guid, string>>();

            // Keep track of succesful libs so that post processing has the info to work with
            List<LibraryInfo> libsSuccessfulyTransfered = new List<LibraryInfo>(libs.Count);

            // Each library runs in its own try, and any exception from the steps below reaches the
            // catch at the end of this loop, which removes the partly built library and counts a
            // failure. libDFCliRevAspMap collects, per library name, the source revision read from
            // each derived family's ClientRevision aspect, keyed by family GUID, for PostProcess.
            foreach (LibraryInfo lib in libs)
            {
                // Set only once CreateLibrary succeeds, so the cleanup never deletes a destination
                // library this run did not create.
                bool isCreateLibrary = false;

                try
                {
                    // Dictionary for domain lookup later
                    Hashtable catDomainMap = new Hashtable();

                    form.SetLibraryLabelText(lib.DisplayName, progressValue, libs.Count);

                    // Retrieve information
                    TableOfContents tocFromSrc = GetTOC(lib.LibraryName, DEFAULTLANGUAGE);
                    Domain[] domains = m_getUtil.GetCategoryDomains(lib.LibraryName);
                    Dictionary<Domain, Category[]> domainCatsDict = new Dictionary<Domain, Category[]>();

                    // Calculate total steps
                    int steps = 0;
                    // Progress steps are one per domain, one per top-level category and one per
                    // family, and subcategories are not counted; two domains holding 3 and 4
                    // categories with a TOC of 10 families give 2 + 3 + 4 + 10 = 19 steps.
                    if ((domains != null) && (domains.Length > 0))
                    {
                        steps += domains.Length;
                        foreach (Domain domain in domains)
                        {
                            Category[] cats = m_getUtil.GetCategories(lib.LibraryName, domain.Name, DEFAULTLANGUAGE);
                            if ((cats != null) && (cats.Length > 0))
                            {
                                for (int i = 0; i < cats.Length; i++)
                                {
                                    // Each category is normalized before it is mapped, and the
                                    // same array objects are later sent to AddCategories, so the
                                    // destination receives the normalized form.
                                    NormalizeLocalization.NormalizeCategoryLocalization(ref cats[i]);
                                    MapCategoryDomain(cats[i], domain, catDomainMap);
                                }

                                steps += cats.Length;
                            }

                            // Domains are stored even when their category array is null or empty,
                            // so each one still gets AddCategoryDomain below.
                            domainCatsDict.Add(domain, cats);
                        }

                    }

                    if (tocFromSrc.Families != null)
                    {
                        steps += tocFromSrc.Families.Length;
                    }
                    form.InitProgressBar(steps);

                    // Create library
                    form.SetFamilyLabelText(m_res.GetString("TU.CreateLibrary"), 0, 0);
                    try
                    {
                        // Errors here are logged with the library GUID as entity and rethrown
                        // wrapped, so the outer catch does not log them a second time.
                        m_setUtil.CreateLibrary(lib.LibraryName, lib.LibraryId);
                        isCreateLibrary = true;
                    }
                    catch (Exception e)
                    {
                        LogRunErr(form, TransferState.eCreateLibrary, lib.LibraryName, lib.DisplayName, lib.LibraryId.ToString(), e);
                        throw new ProxyContent.TUGeneralException(m_res.GetString("TU.CreateLibrary"), e);
                    }

                    // Transfer categories
                    form.SetFamilyLabelText(m_res.GetString("TU.PublishCategory"), 0, 0);
                    string catDomainName = null;
                    try
                    {
                        // For every domain
                        foreach (Domain domain in domainCatsDict.Keys)
                        {
                            catDomainName = domain.Name;

                            // Cancel is checked once per domain, before the domain is added; if
                            // the user declines the confirmation, the flag is reset and the
                            // transfer carries on.
                            if (form.Canceled)
                            {
                                if (form.CancelConfirm())
                                {
                                    // Delete library
                                    try
                                    {
                                        // A failed delete is only reported in a dialog, and the
                                        // cancel still completes.
                                        m_setUtil.DeleteLibrary(lib.LibraryName);
                                    }
                                    catch (Exception e)
                                    {
                                        // language-file
                                        form.DisplayErrorDialog(TransferState.eDeleteLibrary,
                                            string.Format("{0}({1})", lib.LibraryName, lib.DisplayName),
                                            lib.LibraryId.ToString(),
                                            e);
                                    }

                                    // add Log
                                    StringCollection temp = new StringCollection();
                                    temp.Add(LOG_CANCEL_LINE);
                                    m_logUtil.WriteLibraryStatus(string.Format("{0}({1})", lib.DisplayName, lib.LibraryName), false, temp);
                                    // The summary counts every library not finished successfully
                                    // as failed, including those never started.
                                    m_logUtil.WriteSummary(numTotal, numSuccess, numTotal - numSuccess);
                                    result.NumSuccess = numSuccess;
                                    result.NumFailed = numTotal - numSuccess;
                                    result.Result = RunResult.TransferResult.eCancel;
                                    // Returning here skips PostProcess, so derived-family links
                                    // recorded for earlier libraries are not updated.
                                    return result;
                                }
                                else form.Canceled = false;
                            }

                            
                            // For every root-level category
                            m_setUtil.AddCategoryDomain(lib.LibraryName, domain);

                            if (domainCatsDict[domain] != null)
                            {
                                m_setUtil.AddCategories(lib.LibraryName, domainCatsDict[domain], domain.Name);
                            }
                            // Advances the bar by the same 1 + category count that was added to
                            // steps for this domain.
                            form.UpdateLibCatStep(1 + (domainCatsDict[domain] != null ? domainCatsDict[domain].Length : 0));
                        }
                    }
                    catch (Exception e)
                    {
                        // The domain being processed is logged as the failing entity, and the
                        // wrapped rethrow keeps the outer catch from logging again.
                        LogRunErr(form, TransferState.eTransferCategory, lib.LibraryName, lib.DisplayName, catDomainName, e);
                        throw new ProxyContent.TUGeneralException(m_res.GetString("TU.PublishCategory"), e);
                    }

                    // Then families
                    string currFamilyName = "";
                    // One-based index of the family in progress, used in the family label and in
                    // the failure message.
                    int numFamilies = 1;
                    try
                    {
                        if (tocFromSrc.Families != null)
                        {
                            foreach (TOCFamily family in tocFromSrc.Families)
                            {
                                currFamilyName = family.DisplayName;

                                // Starts true and is cleared only when a FamilyParameters aspect
                                // maps to a domain whose IsVisible is true; AddFamily below runs
                                // only once it has been cleared.
                                bool hasVisibleCat = true;

                                if (form.Canceled)
                                {
                                    if (form.CancelConfirm())
                                    {
                                        // Delete library
                                        try
                                        {
                                            m_setUtil.DeleteLibrary(lib.LibraryName);
                                        }
                                        catch (Exception e)
                                        {
                                            // language-file
                                            form.DisplayErrorDialog(TransferState.eDeleteLibrary,
                                                string.Format("{0}({1})", lib.LibraryName, lib.DisplayName),
                                                lib.LibraryId.ToString(),
                                                e);
                                        }

                                        // add Log
                                        StringCollection temp = new StringCollection();
                                        temp.Add(LOG_CANCEL_LINE);
                                        m_logUtil.WriteLibraryStatus(string.Format("{0}({1})", lib.DisplayName, lib.LibraryName), false, temp);
                                        m_logUtil.WriteSummary(numTotal, numSuccess, numTotal - numSuccess);
                                        result.NumSuccess = numSuccess;
                                        result.NumFailed = numTotal - numSuccess;
                                        result.Result = RunResult.TransferResult.eCancel;
                                        return result;
                                    }
                                    else form.Canceled = false;
                                }

                                form.SetFamilyLabelText(family.DisplayName, numFamilies, tocFromSrc.Families.Length);

                                FamilyAspect[] srcFamAspects;
                                byte[][] srcFamAspectsData;

                                // Aspects and their data come back as parallel arrays, and every
                                // change below keeps the two aligned by index.
                                srcFamAspects = m_getUtil.GetAllFamilyAspects(lib.LibraryName, family.InternalName, out srcFamAspectsData);

                                // From source moniker, the guid of family from another library
                                Guid derivedFromId = family.FromSource;
                                // From source moniker's name, name of the family source family
                                Guid derivedSourceMoniker = family.SourceMonikerSpecified ? family.SourceMoniker : family.InternalName;

                                // The source family's FromSource GUID, its SourceMoniker (or its
                                // own InternalName when no moniker is specified) and its
                                // SourceRevisionId are passed unchanged to AddFamily as the
                                // derivation link.
                                Guid derivedSourceMonikerRev = family.SourceRevisionId;

                                // To record the update of CLIREV aspect
                                if (PackageContainsAspect(ASPECT_CLIENTREV, srcFamAspects) == false
                                        && PackageContainsAspect(ASPECT_TRAWIZHLP, srcFamAspects) == false)
                                {
                                    // A family with neither a ClientRevision nor a
                                    // TransferWizardHelper aspect gets a helper aspect recording
                                    // its current RevisionId; this check is case-sensitive, unlike
                                    // the name comparisons in the loop below.
                                    AddTransferWizardHelperAspect(ref srcFamAspects, ref srcFamAspectsData, family.RevisionId);
                                }

                                // Indices of FamilyParameters aspects whose category was not found
                                // in catDomainMap; these aspects are removed before AddFamily.
                                ArrayList matchedAspectIdx = new ArrayList();
                                for (int aspIdx = 0; aspIdx < srcFamAspects.Length; aspIdx++)
                                {
                                    // FamilyIndex aspects are rewritten: parameter entries that
                                    // are null or carry no values are dropped, each resource entry
                                    // is normalized, and the object is serialized back over the
                                    // original bytes at the same index.
                                    if (string.Compare(srcFamAspects[aspIdx].AspectName, ASPECT_FAMINDEX, true) == 0)
                                    {
                                        XmlSerializer serializerIdx = new XmlSerializer(typeof(Connectivity.Content.SchemaObjects.FamilyIndex.FamilyIndex));
                                        MemoryStream streamIdx = new MemoryStream(srcFamAspectsData[aspIdx]);
                                        Connectivity.Content.SchemaObjects.FamilyIndex.FamilyIndex oldIdx = (Connectivity.Content.SchemaObjects.FamilyIndex.FamilyIndex)serializerIdx.Deserialize(streamIdx);
                                        streamIdx.Close();
                                        streamIdx = null;

                                        ArrayList idxParamValList = new ArrayList();

                                        // Keeps only entries with at least one value, so an index
                                        // that lists a parameter with an empty value array loses
                                        // that entry.
                                        foreach (Connectivity.Content.SchemaObjects.FamilyIndex.ParameterValues paramIdx in oldIdx.ParameterIndex)
                                        {
                                            if (paramIdx != null && paramIdx.ParameterValue != null && paramIdx.ParameterValue.Length > 0)
                                            {
                                                idxParamValList.Add(paramIdx);
                                            }
                                        }

                                        // ArrayList.ToArray with the element type gives the typed
                                        // array that the serializer expects in ParameterIndex.
                                        oldIdx.ParameterIndex = (Connectivity.Content.SchemaObjects.FamilyIndex.ParameterValues[])idxParamValList.ToArray(typeof(Connectivity.Content.SchemaObjects.FamilyIndex.ParameterValues));

                                        for (int pcount = 0; pcount < oldIdx.resources.Length; pcount++)
                                        {
                                            // Normalizes each resource in place through ref, so
                                            // the serialized index below carries the normalized
                                            // resources.
                                            NormalizeLocalization.NormalizeFamilyIndexLocalization(ref oldIdx.resources[pcount]);
                                        }

                                        MemoryStream newIdxMemStream = new MemoryStream();
                                        serializerIdx.Serialize(newIdxMemStream, oldIdx);

                                        srcFamAspectsData[aspIdx] = newIdxMemStream.ToArray();
                                        newIdxMemStream.Close();
                                        newIdxMemStream = null;
                                    }
                                    else if (string.Compare(srcFamAspects[aspIdx].AspectName, ASPECT_FAMPARAM, true) == 0)
                                    {
                                        XmlSerializer serializerParams = new XmlSerializer(typeof(Connectivity.Content.SchemaObjects.FamilyParameters.FamilyParameters));
                                        MemoryStream streamParams = new MemoryStream(srcFamAspectsData[aspIdx]);
                                        Connectivity.Content.SchemaObjects.FamilyParameters.FamilyParameters oldParams = (Connectivity.Content.SchemaObjects.FamilyParameters.FamilyParameters)serializerParams.Deserialize(streamParams);
                                        streamParams.Close();
                                        streamParams = null;

                                        // Only the first category of the parameters is used; its
                                        // InternalName is parsed as a GUID, and a malformed value
                                        // throws here and fails the whole library.
                                        Guid famCatId = new Guid(oldParams.Category[0].InternalName);
                                        // A hit gives the domain of the root category under which
                                        // the family's category was reached in MapCategoryDomain.
                                        if (catDomainMap.ContainsKey(famCatId))
                                        {
                                            Domain catDomain = (Domain)catDomainMap[famCatId];

                                            // change url on FamilyParameters
                                            if (string.Compare(catDomain.Name, oldParams.DomainName, true) != 0)
                                            {
                                                // The domain name is rewritten only when it differs
                                                // ignoring case, so the aspect bytes are
                                                // reserialized only when they change.
                                                oldParams.DomainName = catDomain.Name;

                                                MemoryStream newParamsMemStream = new MemoryStream();
                                                serializerParams.Serialize(newParamsMemStream, oldParams);
                                                srcFamAspectsData[aspIdx] = newParamsMemStream.ToArray();
                                                newParamsMemStream.Close();
                                            }

                                            // Clearing the flag here is what lets AddFamily run
                                            // for this family.
                                            if (catDomain.IsVisible)
                                            {
                                                hasVisibleCat = false;
                                            }
                                        }
                                        else
                                        {
                                            // Recorded for removal; this alone does not clear
                                            // hasVisibleCat.
                                            matchedAspectIdx.Add(aspIdx);
                                        }
                                    }
                                    else if (string.Compare(srcFamAspects[aspIdx].AspectName, ASPECT_CLIENTREV, true) == 0
                                        && derivedFromId != Guid.Empty && derivedSourceMoniker != Guid.Empty)
                                    {
                                        // Record the family guid and clientrevision aspect
                                        Dictionary<Guid, string> libDFDLCliRevAspDict = null;
                                        // Only ClientRevision aspects of families with both a
                                        // FromSource GUID and a source moniker are recorded; the
                                        // value stored is the SourceFamilyRevision attribute, or
                                        // string.Empty when it is missing or unreadable, and the
                                        // inner dictionary is created on the library's first such
                                        // family.
                                        if (libDFCliRevAspMap.TryGetValue(lib.LibraryName, out libDFDLCliRevAspDict)
                                                    && libDFDLCliRevAspDict != null)
                                        {
                                            libDFDLCliRevAspDict[family.InternalName] = GetRevFromClientRevAspect(srcFamAspectsData[aspIdx], ASPECT_ATTR_SRCREV);
                                        }
                                        else
                                        {
                                            libDFDLCliRevAspDict = new Dictionary<Guid, string>();
                                            libDFDLCliRevAspDict[family.InternalName] = GetRevFromClientRevAspect(srcFamAspectsData[aspIdx], ASPECT_ATTR_SRCREV);
                                            libDFCliRevAspMap[lib.LibraryName] = libDFDLCliRevAspDict;
                                        }
                                    }
                                }


                                // When the flag is still true nothing is sent for this family, but
                                // the counter and the progress step still advance below.
                                if (hasVisibleCat == false)
                                {
                                    // discard the invisible categories.
                                    if (matchedAspectIdx.Count > 0)
                                    {
                                        // The aspect and data arrays are replaced through ref, so
                                        // AddFamily receives the shortened arrays.
                                        DiscardFamilyAspect(ref srcFamAspects, ref srcFamAspectsData, matchedAspectIdx);
                                    }
                                        // Add family
                                    m_setUtil.AddFamily(
                                        lib.LibraryName,
                                        DEFAULTLANGUAGE,
                                        family.InternalName,
                                        derivedFromId,
                                        derivedSourceMoniker,
                                        derivedSourceMonikerRev,
                                        family.SourceActive,
                                        srcFamAspects,
                                        srcFamAspectsData);
                                }

                                numFamilies++;
                                form.UpdateFamilyStep();
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        LogRunErr(form, TransferState.eTransferFamily, lib.LibraryName, lib.DisplayName, currFamilyName, e);

                        // The message resource takes the family name, its one-based index and the
                        // family count of the TOC.
                        throw new ProxyContent.TUGeneralException(string.Format(m_res.GetString("TU.ProcessFamily"),
                                                                                                currFamilyName,
                                                                                                numFamilies,
                                                                                                tocFromSrc.Families.Length),
                                                                                        e);
                    }

                    numSuccess++;
                    StringCollection noteLogLines = new StringCollection();
                    // The note is added only for libraries recorded by GetUnselectedParents, which
                    // needs ReportUnselectedParents to have run before Run.
                    if (m_libNamesHaveUnselectedParent.Contains(lib.LibraryName))
                        noteLogLines.Add(m_res.GetString("TU.UnselectedParent_1", "en-US"));

                    // Copies the source LibraryInfo onto the created library once all of its
                    // content is in place.
                    m_setUtil.UpdateLibraryInfo(lib.LibraryName, lib);
                    m_logUtil.WriteLibraryStatus(string.Format("{0}({1})", lib.DisplayName, lib.LibraryName), true, noteLogLines);
                }
                catch (Exception e)
                {
                    // clean up
                    // the case in which the lib was created but families could not be fully copied, delete the lib
                    try
                    {
                        // Failures before CreateLibrary succeeded leave nothing to delete on the
                        // destination.
                        if (isCreateLibrary)
                        {
                            m_setUtil.DeleteLibrary(lib.LibraryName);
                        }
                    }
                    catch (Exception x)
                    {
                        form.DisplayErrorDialog(TransferState.eDeleteLibrary,
                                            string.Format("{0}({1})", lib.LibraryName, lib.DisplayName),
                                            lib.LibraryId.ToString(),
                                            x);
                    }
                    finally
                    {
                        // Dropping this library's revision entries makes PostProcess skip a
                        // library whose transfer failed, whether or not the delete worked.
                        if (libDFCliRevAspMap.ContainsKey(lib.LibraryName))
                            libDFCliRevAspMap.Remove(lib.LibraryName);
                    }

                    // Wrapped exceptions were already shown and logged by LogRunErr at the failing
                    // step; only other exceptions, such as errors reading the TOC or domains, are
                    // logged here as eUnknown.
                    ProxyContent.TUGeneralException libGenEx = e as ProxyContent.TUGeneralException;
                    if (libGenEx == null)
                    {
                        LogRunErr(form, TransferState.eUnknown, lib.LibraryName, lib.DisplayName, "", e);
                    }

                    numFailed++;
                    result.Result = RunResult.TransferResult.eFail;
                }

                progressValue++;
                libsSuccessfulyTransfered.Add(lib);
            }

            // The log receives numFailed as counted in the loop, while the result reports every
            // library not counted as a success as failed.
            m_logUtil.WriteSummary(numTotal, numSuccess, numFailed);
            result.NumSuccess = numSuccess;
            result.NumFailed = numTotal - numSuccess;

            // Post the transfer process
            PostProcess(form, libs, libDFCliRevAspMap);

            return result;
        }

        /// <summary>
        /// Relinks derived families on the destination to the current revision of their parent
        /// family. For each library with recorded revisions it walks the source TOC. When a
        /// family's recorded source revision equals the ClientFamilyRevision found in the parent
        /// family's ClientRevision aspect on the destination, its derived link is pointed at that
        /// parent family's RevisionId. Errors are swallowed per family and per library, and a
        /// confirmed cancel ends the whole pass.
        /// </summary>
        private void PostProcess(IProgressingFormHandler form, List<LibraryInfo> libs, Dictionary<string, Dictionary<Guid, string>> libDFCliRevAspMap)
        {
            int progressVal = 1;
            // Read once from the destination's current partition; each family's parent library is
            // looked up among these by LibraryGuid.
            KnowledgeLibrary[] srcUserLibs = m_setUtil.GetLibrariesByCurPartition();
            foreach (LibraryInfo lib in libs)
            {
                try
                {

                    Dictionary<Guid, string> libDFCliRevAspDict = null;
                    if (!libDFCliRevAspMap.TryGetValue(lib.LibraryName, out libDFCliRevAspDict)
                                || libDFCliRevAspDict == null)
                    {
                        continue;
                    }

                    // The label counts only libraries with recorded revisions, against the number
                    // of such libraries.
                    form.SetPostProcessLibLabelText(lib.DisplayName, progressVal++, libDFCliRevAspMap.Count);

                    // GetTOC returns the table cached during Run for this library, so no second
                    // source request is made here.
                    TableOfContents tocFromSrc = GetTOC(lib.LibraryName, DEFAULTLANGUAGE);
                    if (tocFromSrc.Families == null || tocFromSrc.Families.Length <= 0)
                    {
                        continue;
                    }
                    int numFamilies = tocFromSrc.Families.Length;
                    // The bar is reset per library to one step per family, and the finally below
                    // advances it once per family.
                    form.InitProgressBar(numFamilies);

                    int numFamily = 1;
                    foreach (TOCFamily family in tocFromSrc.Families)
                    {
                        try
                        {

                            // Cancel is checked per family; a confirmed cancel returns from the
                            // whole pass, leaving later families and libraries unlinked.
                            if (form.Canceled)
                            {
                                if (form.CancelConfirm())
                                    return;
                                else
                                    form.Canceled = false;
                            }

                            form.SetPostProcessFamilyLabelText(family.DisplayName, numFamily, tocFromSrc.Families.Length);

                            string cliRev = null;

                            // Only families recorded in Run have an entry; all other families only
                            // advance the progress bar.
                            if (libDFCliRevAspDict.TryGetValue(family.InternalName, out cliRev)
                                && cliRev != null)
                            {
                                // family.FromSource is the GUID of the parent library; if no
                                // destination library has that GUID, the family is skipped.
                                KnowledgeLibrary srcUserLib = HasLibrary(srcUserLibs, family.FromSource);
                                byte[] cliRevAspect = null;
                                if (srcUserLib == null)
                                {
                                    continue;
                                }
                                // Reads the parent family's ClientRevision aspect from the
                                // destination copy of the parent library; the bytes come back
                                // through the out argument and may be null.
                                m_setUtil.GetFamilyAspect(srcUserLib.Name, family.SourceMoniker, ASPECT_CLIENTREV, null, out cliRevAspect);
                                if (cliRevAspect == null)
                                {
                                    continue;
                                }
                                string tarLibSrcFamRevId = GetRevFromClientRevAspect(cliRevAspect, ASPECT_ATTR_CLIREV);

                                // Links are updated only when the revisions match ignoring case;
                                // two values that differ only in letter case still match.
                                if (string.Compare(cliRev, tarLibSrcFamRevId, true) == 0)
                                {
                                    Family tarLibFamObj = m_setUtil.GetFamilyByGuid(srcUserLib.Name, family.SourceMoniker);
                                    Guid tarLibFamRevId = tarLibFamObj.RevisionId;
                                    m_setUtil.UpdateDerivedFamilyLink(lib.LibraryName, family.InternalName, srcUserLib.Id, tarLibFamRevId, family.SourceActive);
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // The finally keeps the counter and the bar moving when a family is
                            // skipped by continue, fails, or the pass returns on cancel.
                            numFamily++;
                            form.UpdateFamilyStep();
                        }
                    }
                }
                catch
                {
                    // progress info update error, not break the process
                }
            }
        }

        /// <summary>
        /// Linear search for the library with the given GUID; returns null for a null array or when
        /// nothing matches.
        /// </summary>
        private KnowledgeLibrary HasLibrary(KnowledgeLibrary[] libs, Guid libId)
        {
            if (libs == null)
            {
                return null;
            }

            foreach (KnowledgeLibrary lib in libs)
            {
                if (lib.LibraryGuid == libId)
                {
                    return lib;
                }
            }
            return null;
        }

        /// <summary>
        /// Parses the aspect bytes as UTF-8 XML with DTD processing prohibited and no resolver,
        /// then reads the named attribute from the root element. A parse error and a missing or
        /// empty attribute all yield string.Empty rather than an exception, so callers cannot tell
        /// these cases apart.
        /// </summary>
        private string GetRevFromClientRevAspect(byte[] aspectData, string revType)
        {
            MemoryStream memStream = new MemoryStream(aspectData);
            StreamReader stream = new StreamReader(memStream, Encoding.UTF8);
            XmlTextReader XMLStream = new XmlTextReader(stream);
            XMLStream.DtdProcessing = DtdProcessing.Prohibit;
            XMLStream.XmlResolver = null;
            XmlDocument doc = new XmlDocument();

            string result;
            try
            {
                doc.Load(XMLStream);

                XmlElement root = doc.DocumentElement;
                result = root.GetAttribute(revType);
                if (String.IsNullOrEmpty(result))
                {
                    result = string.Empty;
                }
            }
            catch
            {
                result = string.Empty;
            }
            finally
            {
                // The readers and the stream are closed in finally, so they are released whether
                // or not the XML loaded.
                stream.Close();
                XMLStream.Close();
                memStream.Close();
            }

            return result;
        }

        /// <summary>
        /// Exact, case-sensitive match on the aspect name; an empty array returns false.
        /// </summary>
        private bool PackageContainsAspect(string aspectName, FamilyAspect[] aspects)
        {
            foreach (FamilyAspect asp in aspects)
            {
                if (asp.AspectName == aspectName)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Appends an XML aspect whose root element OriginalFamilyRevision holds the given revision
        /// GUID in its Value attribute, growing both parallel arrays by one so the new header and
        /// its data share the last index.
        /// </summary>
        private void AddTransferWizardHelperAspect(ref FamilyAspect[] aspects, ref byte[][] aspectData, Guid famRevisionId)
        {
            FamilyAspect newAspect = new FamilyAspect();
            newAspect.AspectName = ASPECT_TRAWIZHLP;
            newAspect.Format = "XML";
            newAspect.Index = null;

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement fvElem = xmlDoc.CreateElement("OriginalFamilyRevision");
            fvElem.SetAttribute("Value", famRevisionId.ToString());
            xmlDoc.AppendChild(fvElem);

            MemoryStream memStream = new MemoryStream();
            XmlTextWriter xmlFile = new XmlTextWriter(memStream, Encoding.UTF8);

            try
            {
                xmlDoc.WriteTo(xmlFile);
            }
            finally
            {
                // Closing the writer flushes it into the memory stream; MemoryStream.ToArray below
                // still works after the stream is closed.
                xmlFile.Close();
            }

            byte[] newAspData = memStream.ToArray();
            Array.Resize(ref aspects, aspects.Length + 1);
            aspects[aspects.Length - 1] = newAspect;
            Array.Resize(ref aspectData, aspectData.Length + 1);
            aspectData[aspectData.Length - 1] = newAspData;
        }


        /// <summary>
        /// Shows the error dialog and logs the text it returns as the single failure note for the
        /// library; this log line uses the plain library name, while Run's own status lines use the
        /// display name followed by the name in parentheses.
        /// </summary>
        private void LogRunErr(IProgressingFormHandler form, TransferState state, string libName, string libDispName, string entityName, Exception ex)
        {
            string ret = form.DisplayErrorDialog(state, string.Format("{0}({1})", libName, libDispName), entityName, ex);
            StringCollection temp = new StringCollection();
            temp.Add(ret);
            m_logUtil.WriteLibraryStatus(libName, false, temp);
        }

        /// <summary>
        /// Standard-library GUIDs are stored in lower case, so the GUID's string form is lowered
        /// before the case-sensitive lookup.
        /// </summary>
        private bool IsStandardLib(Guid libGuid)
        {
            return (m_standardLibs.Contains(libGuid.ToString().ToLower()));
        }

        /// <summary>
        /// Both wrappers read the non-standard libraries of the current partition, one from the
        /// source and one from the destination.
        /// </summary>
        public Dictionary<string, LibraryInfo> GetSourceUserLibsInfo()
        {
            return GetUserLibsInfo(m_getUtil);
        }

        public Dictionary<string, LibraryInfo> GetDestUserLibsInfo()
        {
            return GetUserLibsInfo(m_setUtil);
        }

        /// <summary>
        /// Collects LibraryInfo for each non-standard library in the current partition, keyed by
        /// library name. A library whose info cannot be read is silently left out, a later library
        /// with the same name overwrites an earlier one, and a null list from the store gives an
        /// empty dictionary.
        /// </summary>
        private Dictionary<string, LibraryInfo> GetUserLibsInfo(IGetContent getUtil)
        {
            Dictionary<string, LibraryInfo> userLibsInfo = new Dictionary<string, LibraryInfo>();

            KnowledgeLibrary[] allLibs = getUtil.GetLibrariesByCurPartition();
            if (allLibs != null)
            {
                foreach (KnowledgeLibrary lib in allLibs)
                {
                    if (!IsStandardLib(lib.LibraryGuid))
                    {
                        try
                        {
                            LibraryInfo libInfo = getUtil.GetLibraryInfo(lib.Name);
                            userLibsInfo[lib.Name] = libInfo;
                        }
                        catch
                        { }
                    }
                }
            }

            return userLibsInfo;
        }

        public KnowledgeLibrary[] GetSourceUserLibs()
        {
            return GetUserLibs(m_getUtil);
        }

        public KnowledgeLibrary[] GetDestUserLibs()
        {
            return GetUserLibs(m_setUtil);
        }
        /// <summary>
        /// Makes two passes over the library list: the first counts the non-standard libraries to
        /// size the array, the second fills it in order. Returns null when the store returns null,
        /// and an empty array when every library is standard.
        /// </summary>
        private KnowledgeLibrary[] GetUserLibs(IGetContent getUtil)
        {
            KnowledgeLibrary[] userLibs = null;

            int libCount = 0;
            int tempCount = 0;
            // Read once, so both passes see the same array and the count matches the fill.
            KnowledgeLibrary[] sourceLibs = getUtil.GetLibrariesByCurPartition();

            if (sourceLibs != null)
            {
                foreach (KnowledgeLibrary lib in sourceLibs)
                {
                    if (!IsStandardLib(lib.LibraryGuid))
                    {
                        libCount++;
                    }
                }
                userLibs = new KnowledgeLibrary[libCount];

                foreach (KnowledgeLibrary lib in sourceLibs)
                {
                    if (!IsStandardLib(lib.LibraryGuid) && (tempCount < libCount))
                    {
                        userLibs[tempCount] = lib;
                        tempCount++;
                    }
                }
            }

            return userLibs;
        }

        /// <summary>
        /// Returns false as soon as any source user library clashes with the destination by name or
        /// by GUID, so no partial list is produced; otherwise validLibs holds every source user
        /// library and the result is true when there is at least one.
        /// </summary>
        public bool GetValidDestUserLibs(out ICollection<LibraryInfo> validLibs)
        {
            validLibs = new List<LibraryInfo>();

            Dictionary<string, LibraryInfo> srcUserLibsInfo = GetSourceUserLibsInfo();

            Dictionary<string, Guid> sourceUserLibs = new Dictionary<string, Guid>();
            foreach (string libName in srcUserLibsInfo.Keys)
            {
                sourceUserLibs[libName] = srcUserLibsInfo[libName].LibraryId;
            }
            StringCollection nameConflicts;
            StringCollection guidConflicts;
            GetConflictLibraries(sourceUserLibs, out nameConflicts, out guidConflicts);

            if (nameConflicts.Count > 0 || guidConflicts.Count > 0)
            {
                return false;
            }

            foreach (string libName in srcUserLibsInfo.Keys)
            {
                if (!nameConflicts.Contains(libName.ToLower()) && !guidConflicts.Contains(libName.ToLower()))
                {
                    validLibs.Add(srcUserLibsInfo[libName]);
                }
            }

            return validLibs.Count > 0;
        }

        /// <summary>
        /// Returns the cached table for libName, whatever lang is; otherwise it fetches from the
        /// source and caches a non-null result, so a null TOC is requested again on the next call.
        /// </summary>
        public TableOfContents GetTOC(string libName, string lang)
        {
            if (m_tocStore.ContainsKey(libName))
            {
                return m_tocStore[libName];
            }

            TableOfContents toc = m_getUtil.GetTOC(libName, lang);
            if (toc != null)
            {
                m_tocStore[libName] = toc;
            }

            return toc;
        }

        /// <summary>
        /// Fills two lists of lower-cased source names: a name conflict when any library returned
        /// by GetAllLibraries has the same name ignoring case, and a GUID conflict when a
        /// destination library in the destination's current partition has the same GUID. Each
        /// destination library adds at most one name to each list, but the same source name can be
        /// added more than once.
        /// </summary>
        public void GetConflictLibraries(Dictionary<string, Guid> sourceUserLibs, out StringCollection nameConflicts, out StringCollection guidConflicts)
        {
            nameConflicts = new StringCollection();
            guidConflicts = new StringCollection();

            KnowledgeLibrary[] destUserLibs = m_setUtil.GetAllLibraries();

            string destPartId = m_setUtil.GetCurPartition();

            if (destUserLibs != null)
            {
                foreach (KnowledgeLibrary destLib in destUserLibs)
                {
                    // The break stops at the first matching source name, since names compared
                    // ignoring case can match only one key.
                    foreach (string sourceName in sourceUserLibs.Keys)
                    {
                        if (string.Compare(sourceName, destLib.Name, true) == 0)
                        {
                            nameConflicts.Add(sourceName.ToLower());
                            break;
                        }
                    }
                    // GUID clashes count only within the destination's current partition, while
                    // name clashes count across every library listed.
                    if (string.Compare(destLib.PartitionId, destPartId, true) == 0)
                    {
                        foreach (string sourceName in sourceUserLibs.Keys)
                        {
                            if (sourceUserLibs[sourceName].CompareTo(destLib.LibraryGuid) == 0)
                            {
                                guidConflicts.Add(sourceName.ToLower());
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves each selected name to a source GUID ignoring case and checks it against the
        /// destination. It shows one error box for name clashes and one for GUID clashes, and
        /// returns true when either box was shown. conflictLibNames receives each clashing name
        /// once, lower-cased. Selected names with no matching source library are not checked.
        /// </summary>
        public bool ReportNameGuidConflict(Dictionary<string, string> selectedUserNames, bool TransferToDC, out StringCollection conflictLibNames)
        {           
            bool retVal = false;
            conflictLibNames = new StringCollection();

            KnowledgeLibrary[] sourceUserLibs = GetSourceUserLibs();
            // Without any source user library there is nothing to compare, so no box is shown and
            // false is returned.
            if (sourceUserLibs == null)
            {
                return retVal;
            }

            Dictionary<string, Guid> sourceUserLibsNameGuidDic = new Dictionary<string, Guid>();
            foreach (string name in selectedUserNames.Keys)
            {
                foreach (KnowledgeLibrary lib in sourceUserLibs)
                {
                    if (string.Compare(lib.Name, name, true) == 0)
                    {
                        sourceUserLibsNameGuidDic[name] = lib.LibraryGuid;
                        break;
                    }
                }
            }

            StringCollection nameConflicts;
            StringCollection guidConflicts;
            GetConflictLibraries(sourceUserLibsNameGuidDic, out nameConflicts, out guidConflicts);

            bool isNameConflict = false;
            bool isGuidConflict = false;
            StringBuilder sbConflictLibNamesWithNameConflict = new StringBuilder(Environment.NewLine);
            StringBuilder sbConflictLibNamesWithGuidConflict = new StringBuilder(Environment.NewLine);

            string curLine = Environment.NewLine;

            foreach (string selName in selectedUserNames.Keys)
            {
                if ((nameConflicts.Count > 0) && nameConflicts.Contains(selName.ToLower()))
                {
                    isNameConflict = true;
                    // Each clashing library is listed as its quoted name followed by the
                    // dictionary value in parentheses, one per line; key LibA with value Parts
                    // gives the line "LibA" (Parts).
                    sbConflictLibNamesWithNameConflict.Append(string.Format("\"{0}\"", selName));
                    sbConflictLibNamesWithNameConflict.Append(string.Format(" ({0}) ", selectedUserNames[selName]));
                    sbConflictLibNamesWithNameConflict.Append(curLine);

                    if (!conflictLibNames.Contains(selName.ToLower()))
                    {
                        conflictLibNames.Add(selName.ToLower());
                    }
                }

                if ((guidConflicts.Count > 0) && guidConflicts.Contains(selName.ToLower()))
                {
                    isGuidConflict = true;
                    sbConflictLibNamesWithGuidConflict.Append(string.Format("\"{0}\"", selName));
                    sbConflictLibNamesWithGuidConflict.Append(string.Format(" ({0}) ", selectedUserNames[selName]));
                    sbConflictLibNamesWithGuidConflict.Append(curLine);

                    if (!conflictLibNames.Contains(selName.ToLower()))
                    {
                        conflictLibNames.Add(selName.ToLower());
                    }
                }
            }

            if (isNameConflict)
            {
                string warningConflictName = null;
                // The heading resource differs for a desktop or a remote destination, and both
                // messages end with the same cannot-transfer line.
                if (TransferToDC)
                {
                    warningConflictName = m_res.GetString("TU.SameDBNameDC") + Environment.NewLine +
                                                sbConflictLibNamesWithNameConflict.ToString() +
                                                Environment.NewLine + m_res.GetString("TU.LibraryCannotTransfer");
                }
                else
                {
                    warningConflictName =  m_res.GetString("TU.SameDBNameRC") + Environment.NewLine +
                                                sbConflictLibNamesWithNameConflict.ToString() +
                                                Environment.NewLine + m_res.GetString("TU.LibraryCannotTransfer");
                }

                MessageBox.Show(warningConflictName, m_res.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = true;
            }
            if (isGuidConflict)
            {
                string warningConflictGuid = null;
                if (TransferToDC)
                {
                    warningConflictGuid = m_res.GetString("TU.SameGuidDC") + Environment.NewLine +
                                            sbConflictLibNamesWithGuidConflict.ToString() +
                                            Environment.NewLine + m_res.GetString("TU.LibraryCannotTransfer");
                }
                else
                {
                    warningConflictGuid = m_res.GetString("TU.SameGuidRC") + Environment.NewLine +
                                            sbConflictLibNamesWithGuidConflict.ToString() +
                                            Environment.NewLine + m_res.GetString("TU.LibraryCannotTransfer");
                }

                MessageBox.Show(warningConflictGuid, m_res.GetString("TU.TransferTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Builds a warning listing source libraries that selected libraries derive from, directly
        /// or through other libraries, but that are not selected themselves. Parents that would
        /// clash with the destination by name or GUID are left out, and null is returned when none
        /// remain. As a side effect it refreshes the list Run uses to add a note for each selected
        /// library with an unselected parent.
        /// </summary>
        public string ReportUnselectedParents(StringCollection selectedUserLibs)
        {
            string retVal = null;

            Dictionary<string, LibraryInfo> srcUserLibsInfo = GetSourceUserLibsInfo();
            Dictionary<string, Guid> srcUserLibsNameGuid = new Dictionary<string, Guid>();
            foreach (string libName in srcUserLibsInfo.Keys)
            {
                srcUserLibsNameGuid[libName] = srcUserLibsInfo[libName].LibraryId;
            }

            StringCollection unselectedParentLib;
            GetUnselectedParents(selectedUserLibs, srcUserLibsNameGuid, out unselectedParentLib);

            // An empty parent list leaves retVal null, telling the caller that no warning is
            // needed.
            if ((unselectedParentLib != null) && (unselectedParentLib.Count > 0))
            {
                Dictionary<string, Guid> unselectUserLibsNGuids = new Dictionary<string, Guid>();
                foreach (string name in unselectedParentLib)
                {
                    // Only parents known as source user libraries get a GUID entry for the
                    // conflict check.
                    if (srcUserLibsInfo.ContainsKey(name))
                        unselectUserLibsNGuids[name] = srcUserLibsInfo[name].LibraryId;
                }

                StringCollection nameConfilcts;
                StringCollection guidConflicts;
                GetConflictLibraries(unselectUserLibsNGuids, out nameConfilcts, out guidConflicts);

                StringBuilder sb = new StringBuilder();
                bool hasAvailableLib = false;
                foreach (string libName in unselectedParentLib)
                {
                    if (!nameConfilcts.Contains(libName.ToLower()) && !guidConflicts.Contains(libName.ToLower()))
                    {
                        string dispName = srcUserLibsInfo[libName].DisplayName;
                        sb.Append(string.Format("\"{0}\" ({1}) ", libName, dispName));
                        sb.Append(Environment.NewLine);
                        hasAvailableLib = true;
                    }
                }

                // The message is built only when at least one parent survived the conflict filter;
                // otherwise null is returned even though unselected parents exist.
                if (hasAvailableLib)
                {
                    retVal = m_res.GetString("TU.UnselectedParent_1") +
                            Environment.NewLine + Environment.NewLine +
                            m_res.GetString("TU.UnselectedParent_2") + Environment.NewLine +
                            sb.ToString() + Environment.NewLine +
                            m_res.GetString("TU.UnselectedParent_3");
                }
            }

            return retVal;
        }

        /// <summary>
        /// Walks breadth-first from the selected libraries up through their parent libraries: each
        /// queued library's parents are looked up, and a parent that is neither selected nor
        /// already found is queued and recorded, so each such name is queued once and the walk
        /// ends. With A selected, A deriving from B and B from C, the result is B then C, and only
        /// A is recorded as a selected library with an unselected parent, since B is not selected.
        /// Name checks are case-sensitive.
        /// </summary>
        private void GetUnselectedParents(StringCollection selectedUserLibs, Dictionary<string, Guid> sourceUserLibsNameGuid, out StringCollection unselectedParents)
        {
            // Cleared on every call, even when the method returns early, so entries from an
            // earlier selection are not carried into Run.
            m_libNamesHaveUnselectedParent.Clear();
            unselectedParents = new StringCollection();

            if (selectedUserLibs.Count == 0)
            {
                return;
            }

            if (sourceUserLibsNameGuid == null || sourceUserLibsNameGuid.Count <= 0)
            {
                return;
            }

            StringCollection childLibQueue = new StringCollection();
            foreach (string libName in selectedUserLibs)
            {
                childLibQueue.Add(libName);
            }

            while (childLibQueue.Count > 0)
            {
                // The head of the queue is the library being examined; its parents are found from
                // the cached TOC of that library.
                StringCollection parentsInfo = GetSourceLibParentInfo(sourceUserLibsNameGuid, childLibQueue[0]);

                if (parentsInfo != null)
                {
                    foreach (string name in parentsInfo)
                    {
                        if (!selectedUserLibs.Contains(name) && !unselectedParents.Contains(name))
                        {
                            childLibQueue.Add(name);
                            unselectedParents.Add(name);
                            // A selected library is recorded once per new unselected parent, so
                            // the same name can appear more than once.
                            if (selectedUserLibs.Contains(childLibQueue[0]))
                            {
                                m_libNamesHaveUnselectedParent.Add(childLibQueue[0]);
                            }
                        }
                    }
                }

                // The head is removed only after its parents are handled, so childLibQueue[0]
                // still refers to the current library in the checks above.
                childLibQueue.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns the names of source user libraries that any family of libName derives from,
        /// matched by each family's FromSource GUID; standard-library parents and families without
        /// FromSource are ignored, and each name is returned once.
        /// </summary>
        private StringCollection GetSourceLibParentInfo(Dictionary<string, Guid> sourceUserLibGuids, string libName)
        {   
            // Get Toc information
            TableOfContents toc = GetTOC(libName, DEFAULTLANGUAGE);

            // Get all family parents of all families
            StringCollection foundLibs = new StringCollection();


            // A missing or empty family list or a null GUID map gives an empty collection, so
            // callers always receive a non-null result.
            if (toc.Families == null || toc.Families.Length == 0 || sourceUserLibGuids == null)
            {
                return foundLibs;
            }

            TOCFamily[] families = toc.Families;

            foreach (TOCFamily family in families)
            {
                // FromSourceSpecified keeps families without a parent from being matched on an
                // unset FromSource value.
                if (family.FromSourceSpecified && !IsStandardLib(family.FromSource))
                {
                    foreach (string libNameInGUIDS in sourceUserLibGuids.Keys)
                    {
                        if (sourceUserLibGuids[libNameInGUIDS].CompareTo(family.FromSource) == 0 && !foundLibs.Contains(libNameInGUIDS))
                        {
                            foundLibs.Add(libNameInGUIDS);
                        }
                    }
                }
            }

            return foundLibs;
        }

        /// <summary>
        /// Replaces the stored selection with a copy of the given names, which GetSelectedLibs
        /// later resolves.
        /// </summary>
        public void PassSelectedLibNames(StringCollection selectedLibNames)
        {
            if (m_selectedLibNames != null && m_selectedLibNames.Count > 0)
            {
                m_selectedLibNames.Clear();
            }

            foreach (string libName in selectedLibNames)
            {
                m_selectedLibNames.Add(libName);
            }
        }

        /// <summary>
        /// Resolves the stored names against the current source user libraries in selection order;
        /// names with no matching key, compared case-sensitively, are dropped.
        /// </summary>
        public List<LibraryInfo> GetSelectedLibs()
        {
            Dictionary<string, LibraryInfo> srcUserLibsInfo = GetSourceUserLibsInfo();
            List<LibraryInfo> libs = new List<LibraryInfo>();
            foreach (string libName in m_selectedLibNames)
            {

                if (srcUserLibsInfo.ContainsKey(libName))
                {
                    libs.Add(srcUserLibsInfo[libName]);
                }
            }

            return libs;
        }

        /// <summary>
        /// Delegates to the source reader, so a source sign-in must have loaded m_getUtil first.
        /// </summary>
        public bool IsUnmigratedLegacyLibrary(string libName)
        {
            return m_getUtil.IsUnmigratedLegacyLibrary(libName);
        }

        #endregion
    }
}
