// Stand-in for the document service proxy: the kinds of schemes; the callers use two names for each.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum SchemeTypeEnum
    {
        kSchemeStructured = 0,
        kStructuredViewScheme = kSchemeStructured,
        kSchemeAllComponents = 1,
        kPartsOnlyViewScheme = kSchemeAllComponents,
    }
}
