// Stand-in for the document service proxy: a reference designator.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMRefDesig
    {
    }
}
