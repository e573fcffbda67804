// Stand-in for the modelling framework: the application's product names, which an application
// (e.g. the Freeway one) fills in through its constructor.
namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class ApplicationInformation
    {
        protected string mProductName;
        protected string mShortName;
        protected string mProductNameInRegistry;
        protected string mProductVersionInRegistry;

        public ApplicationInformation(string productName)
        {
            mProductName = productName;
            mShortName = productName;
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
    }
}
