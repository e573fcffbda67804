// Stand-in for WSE 3.0's WebServicesClientProtocol: the generated proxies' base class. The SOAP
// work (envelopes, headers, XML serialization over HTTP) is done by the framework's
// SoapHttpClientProtocol; no WS-Security policy is applied.
namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}
