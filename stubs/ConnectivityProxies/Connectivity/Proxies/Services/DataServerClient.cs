// Stand-in SOAP client for the data server's security, administration and information services,
// used by the *ServiceMethods stand-ins beside it.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Utils;

namespace Connectivity.Proxies.Services
{
    [WebServiceBinding(Name = "DataServerSoap", Namespace = Ns)]
    public class DataServerClient : SoapHttpClientProtocol
    {
        internal const string Ns = "http://AutodeskDM/Services/DataServer/";

        public SecurityHeader SecurityHeaderValue;

        public DataServerClient(string service, string remoteHost)
        {
            Url = SecurityUtilities.AdjustWebMethodUrlHostName("http://localhost/AutodeskDM/Services/" + service + ".asmx", remoteHost);
        }

        /// <summary>Throws when nothing answers for the service's address.</summary>
        public void Discover()
        {
            GetWebResponse(GetWebRequest(new System.Uri(Url))).Close();
        }

        [SoapDocumentMethod(Ns + "SignIn", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SignIn(string userName, string userPassword, string knowledgeVault, out long userId)
        {
            object[] results = Invoke("SignIn", new object[] { userName, userPassword, knowledgeVault });
            userId = (long)results[1];
            return (string)results[0];
        }

        [SoapHeader("SecurityHeaderValue")]
        [SoapDocumentMethod(Ns + "GetPermissionsByUserId", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Permis[] GetPermissionsByUserId(long userId)
        {
            return (Permis[])Invoke("GetPermissionsByUserId", new object[] { userId })[0];
        }

        [SoapDocumentMethod(Ns + "GetServerName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetServerName()
        {
            return (string)Invoke("GetServerName", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetSupportedProducts", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Product[] GetSupportedProducts()
        {
            return (Product[])Invoke("GetSupportedProducts", new object[0])[0];
        }
    }
}
