// Stand-in for the document service proxy: whether a component is held in the bill of materials or refers to a file; the callers use two names for the first.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum XRefTypeEnum
    {
        kXRefTypeNone = 0,
        kXRefInternal = kXRefTypeNone,
        kXRefTypeDocument = 1,
    }
}
