// Stand-in for the modelling framework: the application's product names, which an application
// (e.g. the Freeway one) fills in through its constructor. The last one made is the running
// application's (Instance); without one, Instance describes the program that was started.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class ApplicationInformation
    {
        protected string mProductName;
        protected string mShortName;
        protected string mProductNameInRegistry;
        protected string mProductVersionInRegistry;
        protected string mProductReleaseVersion;
        protected string mProductLine;
        protected string mProductId;

        protected string mInternalName;
        protected System.Drawing.Bitmap mAboutImage;
        protected System.Drawing.Bitmap mSplashScreen;
        protected System.Drawing.Image[] mApplicationButtonImages;
        protected string mCodeName;
        protected System.Drawing.Icon mIcon;
        protected string mFullName;
        protected string mTrademarks;

        private static ApplicationInformation sInstance;

        public ApplicationInformation(string productName)
        {
            mProductName = productName;
            mShortName = productName;
            mInternalName = productName;
            sInstance = this;
        }

        /// <summary>The framework's own information: the program that was started.</summary>
        public ApplicationInformation()
            : this((System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ApplicationInformation).Assembly).GetName().Name)
        {
        }

        /// <summary>An application's information: names, version, splash screen, application button
        /// images (large normal, hot, selected, then small), code name, icon, full name, trademarks
        /// and install id.</summary>
        public ApplicationInformation(string productName, int majorVersion, int minorVersion, int buildVersion, int revisionVersion,
            System.Drawing.Bitmap splashScreen,
            System.Drawing.Image largeNormal, System.Drawing.Image largeHot, System.Drawing.Image largeSelected,
            System.Drawing.Image smallNormal, System.Drawing.Image smallHot, System.Drawing.Image smallSelected,
            string codeName, System.Drawing.Icon icon, string fullName, string trademarks, string upi)
            : this(productName)
        {
            mVersion = new System.Version(majorVersion, minorVersion, System.Math.Max(buildVersion, 0), System.Math.Max(revisionVersion, 0));
            mSplashScreen = splashScreen;
            mApplicationButtonImages = new[] { largeNormal, largeHot, largeSelected, smallNormal, smallHot, smallSelected };
            mCodeName = codeName;
            mIcon = icon;
            mFullName = fullName;
            mTrademarks = trademarks;
            mUPI = upi;
        }

        /// <summary>The product's name inside the company (its settings folder's name).</summary>
        public string InternalName
        {
            get { return mInternalName; }
        }

        public static ApplicationInformation Instance
        {
            set { sInstance = value; }
            get
            {
                if (sInstance == null)
                {
                    System.Reflection.AssemblyName entry = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ApplicationInformation).Assembly).GetName();
                    new ApplicationInformation(entry.Name).mVersion = entry.Version;
                }
                return sInstance;
            }
        }

        /// <summary>Whether the performance counters are being collected.</summary>
        public static bool IsPerfMonActive { get; set; }

        protected System.Version mVersion = new System.Version(0, 0, 0, 0);
        protected string mUPI = string.Empty;

        public string Name
        {
            get { return mProductName; }
        }

        /// <summary>The product's identifier in the install database.</summary>
        public string UPI
        {
            get { return mUPI; }
        }

        public int MajorVersion
        {
            get { return mVersion.Major; }
        }

        public int MinorVersion
        {
            get { return mVersion.Minor; }
        }

        public int BuildVersion
        {
            get { return System.Math.Max(mVersion.Build, 0); }
        }

        public int RevisionVersion
        {
            get { return System.Math.Max(mVersion.Revision, 0); }
        }

        public string ProductName
        {
            get { return mProductName; }
        }

        public string ShortName
        {
            get { return mShortName; }
        }

        public string ProductNameInRegistry
        {
            get { return mProductNameInRegistry; }
        }

        public string ProductVersionInRegistry
        {
            get { return mProductVersionInRegistry; }
        }

        public string ProductReleaseVersion
        {
            get { return mProductReleaseVersion; }
        }

        /// <summary>The product's name as its copyright notice gives it.</summary>
        public string CopyrightName
        {
            get { return ProductName; }
        }

        /// <summary>The product line's code.</summary>
        public string ProductLine
        {
            get { return mProductLine; }
        }

        /// <summary>The product's install id (a GUID string).</summary>
        public string ProductId
        {
            get { return mProductId; }
        }
    }
}
