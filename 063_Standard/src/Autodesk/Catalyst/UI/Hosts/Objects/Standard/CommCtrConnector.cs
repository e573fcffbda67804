using System.Reflection;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using Autodesk.Catalyst.Components.Core.Localization;
    using Autodesk.Catalyst.Components.Core.RegistryUtils;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Framework.Services;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
    using Autodesk.Internal.InfoCenter;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    /// <summary>
    /// The standard host implementation of the ICommunicationCenterConnector interface.
    /// </summary>
    public class CommCtrConnector : ICommunicationCenterConnector
    {
        /// <summary>
        /// The product's profile.
        /// </summary>
        private ProductProfile mProductProfile = new ProductProfile();

        /// <summary>
        /// The product's HKLM registry key path.
        /// </summary>
        private string mProductRootKey;

        /// <summary>
        /// The Sub-aware service's URL.
        /// </summary>
        private string mSubAwareServiceUrl;

        /// <summary>
        /// The Sub-aware search services URL.
        /// </summary>
        private string mSearchServiceUrl;

        #region ICommunicationCenterConnector members

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommCtrConnector()
        {
            // Declared without initial value; it ends up holding the product registry key path,
            // not a culture name.
            string culture;
            LicenseService licenseService;

            // Assumes the application singleton is this Application type; any other type leaves
            // this null and the first member access below throws.
            Application application = 
                Singletons.Application as Application;

            System.Globalization.CultureInfo objCulture = 
                LocalizationUtils.CurrentUICulture;

            // Fallback locale used when no current UI culture is available.
            mProductProfile.Locale = "409";
            if (objCulture != null)
            {
                // The locale is the culture's LCID in hexadecimal, e.g. LCID 1031 gives "407".
                mProductProfile.Locale = string.Format("{0:X000}",
                    objCulture.LCID);
            }
            
            // Placeholder serial kept when no license service is registered or it is not a
            // LicenseService.
            mProductProfile.SerialNumber = "000-00000000";
            Service lSvc = 
                application.ServiceManager.GetService(LicenseService.LicenseServiceType);
            if (lSvc != null)
            {
                licenseService = lSvc as LicenseService;

                if (licenseService != null)
                    mProductProfile.SerialNumber = licenseService.SerialNumber;
            }

            // Uses the folder of the assembly holding this class, not the process's working
            // directory.
            mProductProfile.ProductPath = 
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Joined with colons, e.g. registry name "Prod", line "Line", release "1" give
            // "Prod:Line:1".
            mProductProfile.ProductNameVersion = string.Format("{0}:{1}:{2}",
                    application.ApplicationInformation.ProductNameInRegistry,
                    application.ApplicationInformation.ProductLine,
                    application.ApplicationInformation.ProductReleaseVersion);
            mProductProfile.ProductMsiGuid = application.ApplicationInformation.ProductId;
            mProductProfile.ProductName = application.ApplicationInformation.ProductName;

            // Info center user data lives in an "InfoCenter" subfolder of the user settings
            // location.
            mProductProfile.UserDataFilePath =
                Configuration.UserSettingsLocation + "\\InfoCenter";

            culture = RegistryUtils.GetProductPrimaryKeyFullName();
            mProductRootKey = culture;
            // The same registry path serves as both the HKCU and the HKLM product path.
            mProductProfile.ProductHKCUPath = culture;
            mProductProfile.ProductHKLMPath = mProductRootKey;

            // An empty service URL is exposed as is through SubAwareServiceUrl.
            mSubAwareServiceUrl = "";
            // The search service is on this machine unless the setting INFOCENTER_SEARCH_URL
            // names another.
            mSearchServiceUrl =
                Environment.GetEnvironmentVariable("INFOCENTER_SEARCH_URL") ?? "http://localhost:8380/search/search";
        }

        /// <summary>
        /// Gets the Communication Center's current ProfileKey.
        /// </summary>
        public virtual string CurrentProfileKey
        {
            get { return null; }
        }
        
        /// <summary>
        /// Gets the Communication Center's product root key.
        /// </summary>
        public virtual string ProductRootKey
        {
            get { return mProductRootKey; }
        }
        
        /// <summary>
        /// Gets the Online Services search location.
        /// </summary>
        public virtual string SearchServiceUrl
        {
            get { return mSearchServiceUrl; }
        }

        /// <summary>
        /// Gets the Communication Center's Sub-Aware client info.
        /// </summary>
        public virtual string SubAwareClientInfo
        {
            get
            {
                // Reads the singleton on every get, so the value follows the current application
                // and culture.
                Application app =
                    Singletons.Application as Application;

                // Fallback three-letter language name when no current UI culture is available.
                string language = "ENU";
                CultureInfo culture = LocalizationUtils.CurrentUICulture;
                if (culture != null)
                    language = culture.ThreeLetterWindowsLanguageName;

                string folderPath =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Argument 5 (language) is placed before argument 4 (serial), giving e.g.
                // "Name|Reg.Maj.Min|F|ENU|serial|" followed by the assembly folder plus "\UPI".
                return
                    string.Format("{0}|{1}.{2}.{3}|F|{5}|{4}|",
                        app.ApplicationInformation.ProductNameInRegistry,
                        app.ApplicationInformation.ProductVersionInRegistry,
                        app.ApplicationInformation.MajorVersion,
                        app.ApplicationInformation.MinorVersion,
                        mProductProfile.SerialNumber,
                        language) +
                    folderPath + "\\UPI";
            }
        }

        /// <summary>
        /// Gets the Communication Center's Sub-Aware service URL.
        /// </summary>
        public virtual string SubAwareServiceUrl
        {
            get { return mSubAwareServiceUrl; }
        }

        #endregion

        #region ICommunicationCenterConnector members

        /// <summary>
        /// Triggered when the Communication Center's current profile
        /// changes.
        /// </summary>
        public virtual event EventHandler<EventArgs>
            CurrentProfileChanged;

        #endregion

        /// <summary>
        /// Gets the current UI culture.
        /// </summary>
        /// <returns>The current UI culture.</returns>
        public virtual CultureInfo CurrentUICulture()
        {
            return LocalizationUtils.CurrentUICulture;
        }

        /// <summary>
        /// Gets the product's profile.
        /// </summary>
        /// <returns>The produce's profile.</returns>
        public virtual ProductProfile GetProductProfile()
        {
            // Returns the shared instance built in the constructor, so changes made by the caller
            // are seen by this connector.
            return mProductProfile;
        }

        /// <summary>
        /// Launch a sub-aware module.
        /// </summary>
        /// <param name="resReqId">The SubAware resource request unique
        /// identifier.</param>
        /// <param name="CourseId">The SubAware course unique
        /// identifier.</param>
        /// <param name="ModuleId">The SubAware module unique
        /// identifier.</param>
        public virtual void LaunchSubAwareModule(short resReqId,
            string CourseId, string ModuleId)
        {
        }

        /// <summary>
        /// Display the form modally or modelessly.
        /// </summary>
        /// <param name="owner">The parent IWin32Window.</param>
        /// <param name="form">The form to be displayed.</param>
        /// <param name="showModal">Whether to show the form modally.</param>
        /// <param name="persistSizeAndPosition">Whether to persist the form's
        /// size and position.</param>
        /// <returns>The dialog result.</returns>
        public virtual DialogResult ShowDialog(IWin32Window owner,
            Form form, bool showModal, bool persistSizeAndPosition)
        {   
            // Neither shows the form nor uses the arguments; callers always get OK.
            return DialogResult.OK;
        }
    }
}
