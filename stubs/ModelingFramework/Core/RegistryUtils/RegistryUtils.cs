// Stand-in for the modelling framework: the product's registry keys, named from the running
// application's registry name and version.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Core.RegistryUtils
{
    public static class RegistryUtils
    {
        /// <summary>The product's key path under a registry hive: Software\name\version.</summary>
        public static string GetProductPrimaryKeyFullName()
        {
            ApplicationInformation info = ApplicationInformation.Instance;
            return string.Format(@"Software\{0}\{1}", info.ProductNameInRegistry, info.ProductVersionInRegistry);
        }
    }
}
